/*
 * Maps MeasurementNode objects to rows of a PostgreSQL node table and back, and keeps an in-memory
 * cache keyed by each node's Guid string. A full Get() loads the active rows of the Category node
 * key into that cache and sets the sync flag. After that, filtered Get calls are answered from the
 * cache. Before it, they go to GetFromStorage, which builds a WHERE clause from whichever entity
 * fields are set. Set inserts or updates depending on whether the Guid is already stored, Remove
 * deletes rows, and each write updates or drops the matching cache entry. CreateTable, DropTable
 * and RecreateTable manage the table and the sequence that numbers node_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UltraWave_Suite.Database;
using System.Data;
using UltraWave_Suite.Node;

using UltraWave_Suite.Persistency.Model.Filters;

namespace UltraWave_Suite.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Handles one entity type, MeasurementNode. Every public entry point casts its object argument
    /// to MeasurementNode or to a known filter type, and throws a plain Exception when the cast
    /// fails.
    /// </summary>
    class MeasurementNodeMapper : PersistenceLayerMapper
    {
        #region Data Members

        /// <summary>
        /// Created once in the constructor and used for every query and command this mapper runs.
        /// </summary>
        DataAccess m_dataAccess = null;
        /// <summary>
        /// Exposed through the static className property.
        /// </summary>
        static private string m_className = "MeasurementNode";
        /// <summary>
        /// Table read and written by every query here; CreateTable builds it and DropTable removes
        /// it.
        /// </summary>
        private string m_tableName = "tbl_mast_nodes";
        /// <summary>
        /// Sequence that supplies node_id values through the column default. Inserts never list
        /// node_id, so the database assigns it.
        /// </summary>
        private string m_sequenceName = "seq_nodeid";

        #endregion Data Members


        #region Constructor

        public MeasurementNodeMapper()
        {
            try
            {
                // If DataAccess cannot be built, the failure is logged and rethrown wrapped, with
                // the original as inner exception, so no mapper exists without a data access
                // object.
                m_dataAccess = new DataAccess();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", e);
            }
        }

        #endregion Constructor



        #region Get

        /// <summary>
        /// Get all active MeasurementNode
        /// </summary>
        /// <returns>List of entities</returns>
        public override List<object> Get()
        {
            // Reads from the table every active row whose node_key equals the Category value and
            // returns them. The same rows fill the cache, and the sync flag set afterwards tells
            // the filtered Get overload to use the cache from then on.
            List<object> entityList = new List<object>();

            IDataReader dataReader = null;

            MeasurementNode entity = null;

            // CallDepth is raised for the length of the read and lowered in the finally block, so
            // it is restored whether the read succeeds or throws.
            PersistenceFacade.GetInstance.CallDepth++;
            // An enum's GetHashCode gives its underlying integer value, so this condition compares
            // node_key with the Category member's number.
            string query = string.Format("select * from {0} where node_key={1} and active=true;", m_tableName, NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    entity = new MeasurementNode();

                    // Each column is read through its string form and then converted. A NULL
                    // node_parentid or node_order gives an empty string, which Convert.ToInt32
                    // rejects, and the whole read then fails.
                    entity.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    entity.NodeName = dataReader["node_name"].ToString();
                    entity.NodeName170 = dataReader["node_name_170"].ToString();
                    entity.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                    entity.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    entity.m_guid = Guid.Parse(dataReader["uid"].ToString());
                    entity.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));

                    entityList.Add(entity);

                    // Keep Index of object in cache
                    if (!cacheList.ContainsKey(entity.m_guid.ToString()))
                    {
                        cacheList.Add(entity.m_guid.ToString(), new MeasurementNode(entity));
                    }
                }
                dataReader.Close();

                // Set only after every row has been read. If reading throws, the flag keeps its
                // previous value and filtered reads still go to storage.
                m_data_sync = true;
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get MeasurementNode with lazyness level >0 is not implemented.");

                }
            }
            catch (Exception e)
            {
                // Any failure, conversion errors included, is logged and rethrown as a new
                // Exception whose message embeds the original exception text.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                // Closes the reader on the error path; on success it was already closed above.
                if (dataReader != null) dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }

            return entityList;
        }

        /// <summary>
        /// Get MeasurementNode corresponding to the passed entity
        /// </summary>
        /// <returns>List of entities</returns>
        public override List<object> Get(object entity)
        {
            // Same as passing a null filter, which ends in the three-argument overload with no
            // filters.
            return Get(entity, null);
        }
        public override List<object> Get(object entity, object filterObj)
        {
            // Dispatches a single filter by its runtime type. A NodeIDListFilter becomes the first
            // filter and an OrderFilter the second. Any other non-null type throws.
            if (filterObj == null)
                return Get(entity, null, null);

            NodeIDListFilter nodeIDFilter = filterObj as NodeIDListFilter;
            if (nodeIDFilter != null)
                return Get(entity, nodeIDFilter, null);

            OrderFilter orderFilter = filterObj as OrderFilter;
            if (orderFilter != null)
                return Get(entity, null, orderFilter);

            throw new Exception("Passed filter object does not correspond to one of filter object type.");

        }
        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            // Answers from the cache once a full Get() has run, and from the database before that.
            // Both paths treat each set field of the passed entity as an equality condition, so a
            // MeasurementNode with no fields set applies no field conditions.
            MeasurementNode obj = entity as MeasurementNode;
            if (obj == null)
            {
                throw new Exception("Passed entity object is not of MeasurementNode type");
            }
            if (m_data_sync)
            {
                // Filtering of local cache
                var reqItems = from myCacheItem in cacheList.Values
                               select myCacheItem;

                // m_guid is checked first, and Guid is used only when m_guid is empty. Example:
                // with m_guid empty and Guid set to G, only cached nodes whose m_guid equals G are
                // kept.
                if (obj.m_guid != Guid.Empty)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).m_guid == obj.m_guid);
                }
                else if (obj.Guid != Guid.Empty)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).m_guid == obj.Guid);
                }

                // Nullable fields filter only when they have a value, and string fields only when
                // non-empty, so an empty name in the probe imposes no name condition.
                if (obj.NodeID.HasValue)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeID == obj.NodeID);
                }

                if (obj.NodeName != null && obj.NodeName != string.Empty)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeName == obj.NodeName);
                }

                if (obj.NodeName170 != null && obj.NodeName170 != string.Empty)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeName170 == obj.NodeName170);
                }

                if (obj.ParentID.HasValue)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).ParentID == obj.ParentID);
                }

                if (obj.NodeOrder.HasValue)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).NodeOrder == obj.NodeOrder);
                }

                // With no m_isActive value, no active condition is added on this path. The result
                // then holds any matching cached node, whatever its active flag.
                if (obj.m_isActive.HasValue)
                {
                    reqItems = reqItems.Where(myCacheItem => ((MeasurementNode)myCacheItem).m_isActive == obj.m_isActive);
                }

                if (filterObj1 != null)
                {
                    NodeIDListFilter filter = filterObj1 as NodeIDListFilter;
                    if (filter != null)
                    {
                        // Filter IDs are strings, so each node's NodeID is turned into its decimal
                        // text before the lookup. A filter holding "7" keeps the node with NodeID
                        // 7.
                        reqItems = reqItems.Where(myCacheItem => filter.p_NodeIDList.Contains(((MeasurementNode)myCacheItem).NodeID.Value.ToString()));
                    }
                    else
                    {
                        throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                    }
                }

                if (filterObj2 != null)
                {
                    OrderFilter filter = filterObj2 as OrderFilter;
                    if (filter != null)
                    {
                        // node_id_and_node_order sorts by NodeID, then NodeOrder. Any other value
                        // sorts by NodeID, the same choice GetFromStorage makes for its ORDER BY.
                        switch (filter.p_order_By)
                        {
                            case OrderBy.node_id:
                                reqItems = reqItems.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeID);
                                break;
                            case OrderBy.node_order:
                                reqItems = reqItems.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeOrder);
                                break;
                            case OrderBy.node_id_and_node_order:
                                reqItems = reqItems.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeID).ThenBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeOrder);
                                break;
                            default:
                                reqItems = reqItems.OrderBy(myCacheItem => ((MeasurementNode)myCacheItem).NodeID);
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                    }
                }


                // Returns new MeasurementNode instances built from the cached ones, so callers do
                // not hold the instances stored in the cache.
                var req = new List<object>();

                foreach (MeasurementNode objItem in reqItems)
                {
                    req.Add(new MeasurementNode(objItem));
                }

                return req;
            }
            else
            {
                // Before the first full Get(), every filtered read goes to the database.
                return GetFromStorage(entity, filterObj1, filterObj2);
            }

        }
        /// <summary>
        /// Builds one SELECT from the set fields of the entity. hasWhereToken decides whether each
        /// condition starts with where (the first) or and (the rest). The query is then run, and
        /// any row not yet cached is added to the cache. Example: NodeName "O'Hara" and ParentID 5
        /// give select * from tbl_mast_nodes where node_name='O''Hara' and node_parentid='5' and
        /// node_key=&lt;Category value&gt; and active=true.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<object> entityList = new List<object>();

            IDataReader dataReader = null;
            bool hasWhereToken = false;

            PersistenceFacade.GetInstance.CallDepth++;

            MeasurementNode obj = entity as MeasurementNode;
            if (obj == null)
            {
                throw new Exception("Passed entity object is not of MeasurementNode type");
            }

            string query = string.Format("select * from {0} ", m_tableName);

            if (obj.NodeID.HasValue)
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_id='{0}' ", obj.NodeID);
                hasWhereToken = true;
            }
            if (obj.NodeName != null && obj.NodeName != string.Empty)
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                // Single quotes are doubled inside the literal, the standard SQL escape, so a
                // quote in the name does not end the string.
                query += string.Format("node_name='{0}' ", obj.NodeName.Replace("'", "''"));
                hasWhereToken = true;
            }
            if (obj.NodeName170 != null && obj.NodeName170 != string.Empty)
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_name_170='{0}' ", obj.NodeName170.Replace("'", "''"));
                hasWhereToken = true;
            }
            if (obj.ParentID.HasValue)
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_parentid='{0}' ", obj.ParentID);
                hasWhereToken = true;
            }
            if (obj.NodeOrder.HasValue)
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_order='{0}' ", obj.NodeOrder);
                hasWhereToken = true;
            }
            // m_guid wins over Guid; Guid is used only when m_guid is empty, as in the cache
            // path.
            Guid filterGuid = obj.m_guid != Guid.Empty ? obj.m_guid : obj.Guid;
            if (filterGuid != Guid.Empty)
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("uid='{0}' ", filterGuid);
                hasWhereToken = true;
            }

            if (!hasWhereToken)
            {
                query += string.Format("where ");
            }
            else
            {
                query += string.Format("and ");
            }
            // node_key is always added, so storage reads are limited to Category nodes whatever
            // fields the entity carries.
            query += string.Format("node_key={0} ", NodeBusinessLogic.TreeNodeTypes.Category.GetHashCode());
            hasWhereToken = true;


            // A given m_isActive filters on that value, which .NET formats as True or False and
            // PostgreSQL accepts as boolean literals. With no value, only active rows are
            // returned.
            if (obj.m_isActive.HasValue)
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active={0} ", obj.m_isActive);
                hasWhereToken = true;
            }
            else
            {
                if (!hasWhereToken)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active=true ");
                hasWhereToken = true;
            }

            if (filterObj1 != null)
            {
                NodeIDListFilter filter = filterObj1 as NodeIDListFilter;
                if (filter != null)
                {//and id in (1,3,54)
                    if (!hasWhereToken)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    // Each ID is parsed as an int before joining, so ["2","10"] becomes node_id in
                    // (2,10). A non-numeric entry throws FormatException while the query is still
                    // being built, before the try block.
                    query += string.Format("node_id in ({0}) ", string.Join(",", filter.p_NodeIDList.Select(id => int.Parse(id))));
                    hasWhereToken = true;
                }
                else
                {
                    throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                }
            }
            if (filterObj2 != null)
            {
                OrderFilter filter = filterObj2 as OrderFilter;
                if (filter != null)
                {

                    String orderValue;
                    // The ORDER BY is appended last, after every condition. An unrecognized order
                    // value sorts by node_id.
                    switch (filter.p_order_By)
                    {
                        case OrderBy.node_id:
                            orderValue = "node_id";
                            break;
                        case OrderBy.node_order:
                            orderValue = "node_order";
                            break;
                        case OrderBy.node_id_and_node_order:
                            orderValue = "node_id, node_order";
                            break;
                        default:
                            orderValue = "node_id";
                            break;
                    }
                    query += string.Format("order by {0} ", orderValue);
                }
                else
                {
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }
            }


            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    obj = new MeasurementNode();

                    obj.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    obj.NodeName = dataReader["node_name"].ToString();
                    obj.NodeName170 = dataReader["node_name_170"].ToString();
                    obj.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                    obj.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    obj.m_guid = Guid.Parse(dataReader["uid"].ToString());
                    // active is converted from its string form here, so the column text must be
                    // one Convert.ToBoolean accepts, such as True or False.
                    obj.m_isActive = Convert.ToBoolean(dataReader["active"].ToString());

                    entityList.Add(obj);

                    // Keep Index of object in cache
                    if (!cacheList.ContainsKey(obj.m_guid.ToString()))
                    {
                        cacheList.Add(obj.m_guid.ToString(), new MeasurementNode(obj));
                    }
                }
                dataReader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get MeasurementNode with lazyness level >0 is not implemented.");
                }

            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }

            return entityList;
        }

        /// <summary>
        /// Get MeasurementNode from a Guid
        /// </summary>
        /// <returns>entity</returns>
        public override object GetFromStorage(Guid guid)
        {
            // Reads every row with the given uid, regardless of node_key or active, and fails when
            // more than one row matches. Otherwise it replaces the cache entry for that Guid with
            // the row just read. With no match it returns null and leaves the cache unchanged.
            IDataReader dataReader = null;

            MeasurementNode entity = null;
            int counter = 0;

            PersistenceFacade.GetInstance.CallDepth++;
            string query = string.Format("select * from {0} where uid='{1}';", m_tableName, guid);

            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);
                while (dataReader.Read())
                {
                    entity = new MeasurementNode();

                    entity.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    entity.NodeName = dataReader["node_name"].ToString();
                    entity.NodeName170 = dataReader["node_name_170"].ToString();
                    entity.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                    entity.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    entity.m_guid = Guid.Parse(dataReader["uid"].ToString());
                    entity.m_isActive = Convert.ToBoolean(dataReader["active"].ToString());

                    // Rows are counted, and entity keeps only the last row read. The count decides
                    // uniqueness after the reader is closed.
                    counter++;
                }
                dataReader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get MeasurementNode with lazyness level >0 is not implemented.");
                }

            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                PersistenceFacade.GetInstance.CallDepth--;

            }
            // The uniqueness check runs after the finally block, so CallDepth is already restored
            // when it throws. entity is the last row read, so its Guid is the one asked for.
            if (counter > 1)
            {
                Log.Instance.LogMsg(String.Format("Record with GUID {0} was not unique!", entity.m_guid), Log.Level.Error);
                throw new Exception(String.Format("Record with GUID {0} was not unique!", entity.m_guid));
            }


            // Unlike the list reads, this lookup overwrites an existing entry, so reading by Guid
            // refreshes the cache for that node.
            if (entity != null)
            {
                // Replace Index of object on cache
                if (cacheList.ContainsKey(entity.m_guid.ToString()))
                {
                    cacheList.Remove(entity.m_guid.ToString());
                }
                cacheList.Add(entity.m_guid.ToString(), new MeasurementNode(entity));
            }
            return entity;
        }

        #endregion Get

        #region Set

        /// <summary>
        /// Record MeasurementNode data
        /// </summary>
        /// <param name="entity">Object to record</param>
        public override void Set(object obj)
        {
            // Chooses between insert and update by Guid. An empty m_guid always inserts under a
            // new Guid. Otherwise the row is looked up by Guid, or by m_guid when Guid is empty,
            // then updated if found and inserted if not. Each path leaves a node for it in the
            // cache.
            MeasurementNode entity = obj as MeasurementNode;
            if (entity == null)
            {
                throw new Exception("Passed object is not of MeasurementNode type");
            }
            string query = null;
            // Saving always makes the entity active, even one read as inactive, both in the object
            // and in the written row.
            entity.m_isActive = true;
            if (entity.m_guid == Guid.Empty)
            {
                // The new Guid is written to the caller's entity before the insert, so the caller
                // keeps it even if the insert then fails.
                entity.m_guid = Guid.NewGuid();
                try
                {
                    // A null NodeName170 stays null, and string.Format prints null as nothing, so
                    // the column receives ''. NodeName has no null check, so a null name makes its
                    // Replace call throw and the save fails.
                    String nodeName170 = null;
                    if (entity.NodeName170 != null)
                    {
                        nodeName170 = entity.NodeName170.Replace("'", "''");
                    }

                    // node_id is left out of the column list so the sequence default numbers the
                    // row. node_key comes from the entity's TreeNodeType, not from the Category
                    // value the reads filter on.
                    query = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) " +
                        "values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";
                    query = string.Format(query, m_tableName, entity.NodeName.Replace("'", "''"),
                        nodeName170,
                            entity.ParentID, entity.TreeNodeType.GetHashCode(), entity.NodeOrder,
                            entity.m_guid, entity.m_isActive);

                    m_dataAccess.ExecuteNonQuery(query, true);

                    Log.Instance.LogMsg("MeasurementNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + entity.ToString(), Log.Level.Verbose);

                    // The row is looked up again by its Guid, and the node_id read back is copied
                    // onto the caller's entity.
                    MeasurementNode obj_n = (MeasurementNode)Get(entity.m_guid);
                    entity.NodeID = obj_n.NodeID;

                    // Replace Index of object on cache
                    if (cacheList.ContainsKey(obj_n.m_guid.ToString()))
                    {
                        cacheList[obj_n.m_guid.ToString()] = new MeasurementNode(obj_n);
                    }
                    else
                    {
                        cacheList.Add(obj_n.m_guid.ToString(), new MeasurementNode(obj_n));
                    }

                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                // Update to Database
                Guid guid = entity.Guid;
                // Guid takes precedence over m_guid for this existence check, the reverse of the
                // order the reads use. The update itself still targets m_guid.
                if (guid == Guid.Empty)
                {
                    guid = entity.m_guid;
                }
                // A successful lookup also refreshes the cache entry for that Guid, as
                // GetFromStorage(Guid) replaces it.
                if (GetFromStorage(guid) is MeasurementNode)
                {
                    try
                    {
                        String nodeName170 = null;
                        if (entity.NodeName170 != null)
                        {
                            nodeName170 = entity.NodeName170.Replace("'", "''");
                        }

                        // Every column except uid and node_id is overwritten, and the row is
                        // located by m_guid.
                        query = "update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', node_key='{4}', node_order='{5}', active={6} " +
                            "where uid='{7}';";

                        query = string.Format(query, m_tableName, entity.NodeName.Replace("'", "''"),
                                nodeName170,
                                entity.ParentID, entity.TreeNodeType.GetHashCode(), entity.NodeOrder, entity.m_isActive,
                                entity.m_guid);
                        m_dataAccess.ExecuteNonQuery(query, true);

                        Log.Instance.LogMsg("MeasurementNodeMapper - node updated to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + entity.ToString(), Log.Level.Verbose);

                        // Replace Index of object on cache
                        if (cacheList.ContainsKey(entity.m_guid.ToString()))
                        {
                            // The cache stores a node built from the caller's entity, since no
                            // read-back follows an update.
                            cacheList[entity.m_guid.ToString()] = new MeasurementNode(entity);
                        }
                        else
                        {
                            cacheList.Add(entity.m_guid.ToString(), new MeasurementNode(entity));
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                    }
                }
                else
                {
                    // Create a new object on sistem
                    try
                    {
                        String nodeName170 = null;
                        if (entity.NodeName170 != null)
                        {
                            nodeName170 = entity.NodeName170.Replace("'", "''");
                        }

                        // When the Guid is not in the table, the row is inserted under that same
                        // Guid rather than a new one.
                        query = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) " +
                            "values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";

                        query = string.Format(query, m_tableName, entity.NodeName.Replace("'", "''"),
                                nodeName170,
                                    entity.ParentID, entity.TreeNodeType.GetHashCode(), entity.NodeOrder,
                                    guid, entity.m_isActive);
                        m_dataAccess.ExecuteNonQuery(query, true);
                        Log.Instance.LogMsg("MeasurementNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + entity.ToString(), Log.Level.Verbose);

                        // The lookup uses the same guid as the insert, so the node_id read back
                        // belongs to the row just written.
                        MeasurementNode obj_n = (MeasurementNode)Get(guid);
                        entity.NodeID = obj_n.NodeID;

                        // Replace Index of object on cache
                        if (cacheList.ContainsKey(obj_n.m_guid.ToString()))
                        {
                            cacheList[obj_n.m_guid.ToString()] = new MeasurementNode(obj_n);
                        }
                        else
                        {
                            cacheList.Add(obj_n.m_guid.ToString(), new MeasurementNode(obj_n));
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                    }
                }
            }
        }

        #endregion Set


        #region Remove

        /// <summary>
        /// Remove or inactive MeasurementNode record
        /// </summary>
        /// <param name="obj">Object Guid to remove</param>
        /// <param name="isRealDelete">True for really delete the object, False for active as False the object</param>
        public override void Remove(object obj, bool isRealDelete)
        {
            // Removes the row with the entity's m_guid from the table and drops its cache entry.
            MeasurementNode entity = obj as MeasurementNode;
            if (entity == null)
            {
                throw new Exception("Passed object is not of MeasurementNode type");
            }

            isRealDelete = true; // Now we can not keep deleted nodes in DB because they remain with the same Guid. We should improve this part to allow .
            // The forced hard delete is logged as a warning with the uid on every call.
            Log.Instance.LogMsg(String.Format("Force hard delete of MeasurementNode where uid = '{0}'", entity.m_guid), Log.Level.Warning);

            string query = null;
            if (isRealDelete)
            {
                // Remove to Database
                try
                {
                    // A uid with no row matches nothing in the delete. The cache entry is removed
                    // only after the command returns, so a failed command leaves the cache
                    // unchanged.
                    query = string.Format("delete from {0} where uid = '{1}'", m_tableName, entity.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (cacheList.ContainsKey(entity.m_guid.ToString()))
                    {
                        cacheList.Remove(entity.m_guid.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                // Update activation property to Database
                entity.m_isActive = false;
                try
                {
                    query = string.Format("update {0} set active={1} where uid='{2}'", m_tableName, entity.m_isActive, entity.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Remove Index of object on cache
                    if (cacheList.ContainsKey(entity.m_guid.ToString()))
                    {
                        cacheList.Remove(entity.m_guid.ToString());
                    }

                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }
        /// <summary>
        /// With no filter, this falls back to the single-entity Remove, which needs a non-empty
        /// m_guid. With a GuidListFilter, every listed uid is removed in one statement, and the
        /// entity is only type-checked.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            MeasurementNode entity = obj as MeasurementNode;
            if (entity == null)
            {
                throw new Exception("Passed object is not of MeasurementNode type");
            }

            GuidListFilter guidListFilter = null;
            if (objFilter != null)
            {
                guidListFilter = objFilter as GuidListFilter;
                if (guidListFilter == null)
                {
                    throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
                }
            }
            else
            {
                if (entity.m_guid != Guid.Empty)
                {
                    Remove(obj, isRealDelete);
                    return;
                }
                else
                {
                    throw new Exception("Passed object has no Guid");
                }
            }

            isRealDelete = true; // Now we can not keep deleted nodes in DB because they remain with the same Guid. We should improve this part to allow .
            Log.Instance.LogMsg(String.Format("Force hard delete of MeasurementNode where uid in ('{0}')", string.Join("','", guidListFilter.p_GuidList)), Log.Level.Warning);
            string query = null;
            if (isRealDelete)
            {
                // Remove to Database
                try
                {
                    // Each listed string goes through Guid.Parse before being quoted, so a
                    // malformed entry throws before the command runs. Example: entries A and B
                    // give delete from tbl_mast_nodes where uid in ('A','B'), each in canonical
                    // form.
                    query = string.Format("delete from {0} where uid in ('{1}')", m_tableName, string.Join("','", guidListFilter.p_GuidList.Select(g => Guid.Parse(g).ToString())));
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Cache keys come from Guid.ToString(), so a listed string removes a cache
                    // entry only when written in that same lowercase hyphenated form.
                    for (int i = 0; i < guidListFilter.p_GuidList.Length; i++)
                    {
                        if (cacheList.ContainsKey(guidListFilter.p_GuidList[i]))
                        {
                            cacheList.Remove(guidListFilter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                // Update activation property to Database
                try
                {
                    query = string.Format("update {0} set active={1} where uid in ('{2}')", m_tableName, false, string.Join("','", guidListFilter.p_GuidList.Select(g => Guid.Parse(g).ToString())));
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Remove Index of object on cache
                    for (int i = 0; i < guidListFilter.p_GuidList.Length; i++)
                    {
                        if (cacheList.ContainsKey(guidListFilter.p_GuidList[i]))
                        {
                            cacheList.Remove(guidListFilter.p_GuidList[i]);
                        }
                    }

                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }

        #endregion Remove



        #region Table creation

        /// <summary>
        /// A drop failure is only logged as a warning, so creation still runs. A creation failure
        /// is logged and rethrown to the caller.
        /// </summary>
        public override void RecreateTable()
        {
            try
            {
                DropTable();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(e.Message, Log.Level.Warning);
            }
            try
            {
                CreateTable();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg(e.Message, Log.Level.Error);
                throw e;
            }

        }

        public void CreateTable()
        {
            string query = null;
            try
            {
                // The sequence is created before the table because the node_id default calls
                // nextval on it. Every statement goes to the database in one command string.
                query = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                  "ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);

                query = query + string.Format("CREATE TABLE {0} (  node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                // node_name holds at most 50 characters and node_name_170 at most 12, so longer
                // values make inserts and updates fail. node_parentid and uid allow NULL here, but
                // the readers parse those columns, so rows they read need values.
                query += string.Format("node_name character varying(50) NOT NULL,  node_name_170 character varying(12),  node_parentid integer,  node_key smallint NOT NULL,  node_order integer NOT NULL, uid uuid, active boolean DEFAULT true,");
                query += string.Format(" CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id)"); //define primary key
                query += string.Format(")WITH (OIDS=FALSE);ALTER TABLE tbl_mast_nodes OWNER TO postgres;");

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
            }
        }

        public void DropTable()
        {
            string query = null;
            try
            {
                // The table is dropped before the sequence because the node_id default depends on
                // the sequence. IF EXISTS lets this run when either is missing.
                query = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                query += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", query, e.Message));
            }
        }
        #endregion

        /// Return Class Name of MeasurementNode entity
        public static string className
        {
            // Static name of the handled entity type, available without an instance.
            get { return m_className; }
        }
    }
}
