/*
 * Reads and writes tree node rows in a PostgreSQL table through a DataAccess object, turning each
 * row into a TreeNode and back. The parameterless Get loads every active row of the TreeNode kind
 * into cacheList, keyed by the guid string, and then sets m_data_sync. After that, Get with an
 * entity and filters answers from the cache in memory; before it, the same call goes to
 * GetFromStorage, which builds a SQL where clause from the same fields. Set inserts or updates a
 * node and reads it back, so the node_id assigned by the sequence reaches both the caller and the
 * cache. Remove deletes rows together with their cache entries, and RecreateTable drops and
 * rebuilds the table and its id sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using p_filters = UltraWave_Suite.Persistency.Model.Filters;
using UltraWave_Suite.Persistency.Model.Filters;
using UltraWave_Suite.Node;
using static UltraWave_Suite.Node.NodeBusinessLogic;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// cacheList holds one TreeNode per guid string and is shared by every read, write and delete
    /// method here. m_data_sync tells the filtered reads whether that cache can stand in for the
    /// table.
    /// </summary>
    class TreeNodeMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Fixed type name, exposed through the static className property.
        /// </summary>
        private static String m_className = "TreeNode";
        /// <summary>
        /// Created once in the constructor and used for every query this mapper runs.
        /// </summary>
        private DataAccess m_dataAccess;
        /// <summary>
        /// Both names are shared by the queries and by CreateTable and DropTable. The second ALTER
        /// TABLE in CreateTable writes tbl_mast_nodes literally instead of using this field, so
        /// renaming the table means changing both places.
        /// </summary>
        private String m_tableName = "tbl_mast_nodes";
        /// <summary>
        /// Supplies the node_id column default. Inserts leave node_id out so that this sequence
        /// assigns it.
        /// </summary>
        private String m_sequenceName = "seq_nodeid";

        public static String className
        {
            get { return m_className; }
        }

        /// <summary>
        /// A failure while building DataAccess is logged and rethrown as a new exception that keeps
        /// the original as its inner exception, so a mapper is never returned without a data access
        /// object.
        /// </summary>
        public TreeNodeMapper()
        {
            try
            {
                m_dataAccess = new DataAccess();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", e);
            }
        }

        /// <summary>
        /// Loads every active row whose node_key equals the TreeNode kind and returns the nodes in
        /// reader order. It also seeds the cache and marks it as in step with the table, so later
        /// filtered Gets skip the database. A guid already in the cache keeps its existing entry;
        /// only new guids are added.
        /// </summary>
        public override List<Object> Get()
        {
            List<Object> p_list = new List<Object>();
            IDataReader m_reader = null;

            TreeNode node = null;
            // CallDepth counts nested reads. The finally block lowers it again whether the read
            // succeeds or throws.
            PersistenceFacade.GetInstance.CallDepth++;
            // node_key is the enum value's hash code. Set writes the same expression from the
            // node's TreeNodeType, so only rows stored with type TreeNode are listed here.
            string query = string.Format("select * from {0} where node_key={1} and active=true;", m_tableName, TreeNodeTypes.TreeNode.GetHashCode());
            try
            {
                m_reader = m_dataAccess.ExecuteReader(query, true);
                while (m_reader.Read())
                {
                    node = new TreeNode();
                    // Each column is read as text and then converted. A database null becomes an
                    // empty string, which makes Convert.ToInt32 or new Guid throw and aborts the
                    // whole load.
                    node.NodeID = Convert.ToInt32(m_reader["node_id"].ToString());
                    node.NodeName = m_reader["node_name"].ToString();
                    node.NodeName170 = m_reader["node_name_170"].ToString();
                    node.ParentID =  Convert.ToInt32(m_reader["node_parentid"].ToString() );
                    node.NodeOrder = Convert.ToInt32( m_reader["node_order"].ToString() );
                    node.m_guid = new Guid(m_reader["uid"].ToString());
                    // A true boolean value goes through Convert.ToInt32 to 1, and
                    // Convert.ToBoolean turns that back into true.
                    node.m_isActive = Convert.ToBoolean(Convert.ToInt32(m_reader["active"]));
                    p_list.Add(node);
                    // The cache receives a separate TreeNode instance built from node, not the
                    // object added to the returned list.
                    if (!cacheList.ContainsKey(node.m_guid.ToString()))
                    {
                        cacheList.Add(node.m_guid.ToString(), new TreeNode(node));
                    }
                }
                // Closing here ends the read before the lazyness check. The finally block closes
                // the reader again for paths that throw before reaching this line.
                m_reader.Close();
                // The flag is set before the lazyness check, so it stays true even when that check
                // throws.
                m_data_sync = true;
                #region Lazyness Level implementation
                // For a call made at depth 0, CallDepth is 1 here. A LazynessLevel of 0 or 1 then
                // passes, while 2 or more throws, and the catch below wraps and rethrows that
                // exception.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any failure, including the lazyness exception, is logged and rethrown with the
                // original exception's text in the message. The original is not attached as an
                // inner exception.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (m_reader != null)
                {
                    m_reader.Close();
                }
                PersistenceFacade.GetInstance.CallDepth--;
            }

            return p_list;
        }

        /// <summary>
        /// Entity-only lookup: no ID list and no ordering.
        /// </summary>
        public override List<Object> Get(Object entity)
        {
            return Get(entity, null, null);
        }

        /// <summary>
        /// Routes a single filter to its slot in the three-argument Get. A NodeIDListFilter becomes
        /// the ID filter and an OrderFilter becomes the ordering; any other type throws.
        /// </summary>
        public override List<Object> Get(Object entity, Object filterObj)
        {
            if (filterObj == null)
            {
                return Get(entity, null, null);
            }
            else if (filterObj is p_filters.NodeIDListFilter)
            {
                return Get(entity, filterObj as p_filters.NodeIDListFilter, null);
            }
            else if (filterObj is p_filters.OrderFilter)
            {
                return Get(entity, null, filterObj as p_filters.OrderFilter);
            }
            else
            {
                throw new Exception("Passed filter object does not correspond to one of filter object type.");
            }
        }

        /// <summary>
        /// Returns the nodes whose fields match every field set on entity, optionally limited to an
        /// ID list and sorted. Unset fields (empty guid, null numbers or flag, null or empty names)
        /// match anything, so an entity with every field unset returns every cached node.
        /// </summary>
        public override List<Object> Get(Object entity, Object filterObj1, Object filterObj2)
        {
            TreeNode p_node = entity as TreeNode;
            if (p_node == null)
            {
                throw new Exception("Passed entity object is not of TreeNode type");
            }
            // m_data_sync is set only by the parameterless Get, so until that has run, every call
            // here goes to the database.
            if (m_data_sync)
            {
                // The LINQ queries are only composed here. They run once, in the foreach that
                // builds the result, after every filter and the ordering have been stacked.
                IEnumerable<Object> p_list_temp = from myCacheItem in this.cacheList.Values.AsEnumerable()
                                                  select myCacheItem;
                // filter entity
                if (p_node.m_guid != Guid.Empty)
                {
                    // m_guid takes precedence. The Guid property is used only when m_guid is
                    // empty, so at most one guid condition applies.
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).m_guid == p_node.m_guid
                                  select myCacheItem;
                }
                else if (p_node.Guid != Guid.Empty)
                {
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).m_guid == p_node.Guid
                                  select myCacheItem;
                }
                // NodeID, ParentID, NodeOrder and m_isActive are compared only when they hold a
                // value.
                if (p_node.NodeID != null)
                {
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).NodeID == p_node.NodeID
                                  select myCacheItem;
                }
                if (p_node.NodeName != null && p_node.NodeName != string.Empty)
                {
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).NodeName == p_node.NodeName
                                  select myCacheItem;
                }
                if (p_node.NodeName170 != null && p_node.NodeName170 != string.Empty)
                {
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).NodeName170 == p_node.NodeName170
                                  select myCacheItem;
                }
                if (p_node.ParentID != null)
                {
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).ParentID == p_node.ParentID
                                  select myCacheItem;
                }
                if (p_node.NodeOrder != null)
                {
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).NodeOrder == p_node.NodeOrder
                                  select myCacheItem;
                }
                if (p_node.m_isActive != null)
                {
                    p_list_temp = from myCacheItem in p_list_temp
                                  where ((TreeNode)myCacheItem).m_isActive == p_node.m_isActive
                                  select myCacheItem;
                }
                // filter by filter object
                if (filterObj1 != null)
                {
                    p_filters.NodeIDListFilter p_filter = filterObj1 as p_filters.NodeIDListFilter;
                    if (p_filter != null)
                    {
                        // IDs are compared as text against NodeID.Value.ToString(). A list {"5",
                        // "07"} therefore matches node 5 but not node 7, whereas GetFromStorage
                        // parses the strings and would match both.
                        p_list_temp = from myCacheItem in p_list_temp
                                      where p_filter.p_NodeIDList.Contains(((TreeNode)myCacheItem).NodeID.Value.ToString())
                                      select myCacheItem;
                    }
                    else
                    {
                        throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                    }
                }
                if (filterObj2 != null)
                {
                    p_filters.OrderFilter p_filter = filterObj2 as p_filters.OrderFilter;
                    if (p_filter != null)
                    {
                        // OrderBy values map to the same keys as in GetFromStorage, and any other
                        // value falls back to NodeID. Without an OrderFilter the result keeps the
                        // cache's own enumeration order.
                        switch (p_filter.p_order_By)
                        {
                            case OrderBy.node_id:
                                p_list_temp = from myCacheItem in p_list_temp
                                              orderby ((TreeNode)myCacheItem).NodeID
                                              select myCacheItem;
                                break;
                            case OrderBy.node_order:
                                p_list_temp = from myCacheItem in p_list_temp
                                              orderby ((TreeNode)myCacheItem).NodeOrder
                                              select myCacheItem;
                                break;
                            case OrderBy.node_id_and_node_order:
                                // Sorts by NodeID first and NodeOrder second, matching order by
                                // node_id, node_order in SQL.
                                p_list_temp = from myCacheItem in p_list_temp
                                              orderby ((TreeNode)myCacheItem).NodeID, ((TreeNode)myCacheItem).NodeOrder
                                              select myCacheItem;
                                break;
                            default:
                                p_list_temp = from myCacheItem in p_list_temp
                                              orderby ((TreeNode)myCacheItem).NodeID
                                              select myCacheItem;
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                    }
                }
                // Each result is a new TreeNode built from the cached one, so callers receive
                // instances separate from the cache entries.
                List<Object> p_list = new List<Object>();
                foreach (TreeNode node in p_list_temp)
                {
                    p_list.Add(new TreeNode(node));
                }
                return p_list;
            }
            else
            {
                // Rows read this way are added to the cache, but m_data_sync stays false.
                return GetFromStorage(entity, filterObj1, filterObj2);
            }
        }

        /// <summary>
        /// Builds one select from the entity's set fields, always adds the TreeNode node_key and an
        /// active condition, then appends the optional ID list and ordering. For an entity with
        /// only NodeName O'Hara set and no filters, the query is select * from tbl_mast_nodes where
        /// node_name='O''Hara' and node_key=... and active=true.
        /// </summary>
        public List<Object> GetFromStorage(Object entity, Object filterObj1, Object filterObj2)
        {
            List<Object> p_list = new List<Object>();
            IDataReader m_reader = null;

            Boolean whereKeywordUsed = false;
            PersistenceFacade.GetInstance.CallDepth++;

            TreeNode node = entity as TreeNode;
            if (node == null)
            {
                throw new Exception("Passed entity object is not of TreeNode type");
            }
            String query = string.Format("select * from {0} ", m_tableName);
            // whereKeywordUsed decides whether a condition opens with where or with and. The first
            // set field opens the clause, and each later one is appended with and.
            if (node.NodeID != null)
            {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                // Numbers are written as quoted literals, which PostgreSQL casts to the integer
                // column type.
                query += string.Format("node_id='{0}' ", node.NodeID);
                whereKeywordUsed = true;
            }
            if (node.NodeName != null && node.NodeName != string.Empty)
            {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                // Single quotes are doubled so the name stays inside its quoted SQL literal.
                query += string.Format("node_name='{0}' ", node.NodeName.Replace("'", "''"));
                whereKeywordUsed = true;
            }
            if (node.NodeName170 != null && node.NodeName170 != string.Empty)
            {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_name_170='{0}' ", node.NodeName170.Replace("'", "''"));
                whereKeywordUsed = true;
            }
            if (node.ParentID != null)
            {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_parentid='{0}' ", node.ParentID);
                whereKeywordUsed = true;
            }
            if (node.NodeOrder != null)
            {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("node_order='{0}' ", node.NodeOrder);
                whereKeywordUsed = true;
            }
            // Only m_guid is used here; unlike the cache path, the Guid property is not consulted.
            if (node.m_guid != Guid.Empty)
            {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("uid='{0}' ", node.m_guid);
                whereKeywordUsed = true;
            }
            // The node_key condition is always added. After it whereKeywordUsed is true, so every
            // later condition starts with and.
            if (whereKeywordUsed)
            {
                query += string.Format("and ");
            }
            else
            {
                query += string.Format("where ");
            }
            query += string.Format("node_key={0} ", TreeNodeTypes.TreeNode.GetHashCode());
            whereKeywordUsed = true;
            // When m_isActive is unset the query keeps only active rows, so setting it to false is
            // the only way to read inactive ones. A bool formats as True or False, which
            // PostgreSQL reads as boolean literals.
            if (node.m_isActive != null)
            {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active={0} ", node.m_isActive);
                whereKeywordUsed = true;
            } else {
                if (!whereKeywordUsed)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }
                query += string.Format("active=true ");
                whereKeywordUsed = true;
            }
            if (filterObj1 != null)
            {
                p_filters.NodeIDListFilter p_filter = filterObj1 as p_filters.NodeIDListFilter;
                if (p_filter != null)
                {
                    if (!whereKeywordUsed)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }
                    // Entries that do not parse as Int32 are dropped, and parsing normalises the
                    // rest. For example, {"3", "x", "007"} becomes node_id in (3,7).
                    IEnumerable<Int32> p_nodeIDs = p_filter.p_NodeIDList
                        .Where(id => { Int32 p_value; return Int32.TryParse(id, out p_value); })
                        .Select(id => Int32.Parse(id));
                    query += string.Format("node_id in ({0}) ", string.Join(",", p_nodeIDs));
                    whereKeywordUsed = true;
                }
                else
                {
                    throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                }
            }
            // The ordering is appended last, because order by must follow every where condition.
            if (filterObj2 != null)
            {
                p_filters.OrderFilter p_filter = filterObj2 as p_filters.OrderFilter;
                if (p_filter != null)
                {
                    String p_order;
                    switch (p_filter.p_order_By)
                    {
                        case OrderBy.node_id:
                            p_order = "node_id";
                            break;
                        case OrderBy.node_order:
                            p_order = "node_order";
                            break;
                        case OrderBy.node_id_and_node_order:
                            p_order = "node_id, node_order";
                            break;
                        default:
                            p_order = "node_id";
                            break;
                    }
                    query += string.Format("order by {0} ", p_order);
                }
                else
                {
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }
            }
            try
            {
                // The read loop mirrors the parameterless Get: columns are converted the same way
                // and new guids are added to the cache, but m_data_sync is left unchanged.
                m_reader = m_dataAccess.ExecuteReader(query, true);
                while (m_reader.Read())
                {
                    node = new TreeNode();
                    node.NodeID = Convert.ToInt32(m_reader["node_id"].ToString());
                    node.NodeName = m_reader["node_name"].ToString();
                    node.NodeName170 = m_reader["node_name_170"].ToString();
                    node.ParentID = Convert.ToInt32(m_reader["node_parentid"].ToString());
                    node.NodeOrder = Convert.ToInt32(m_reader["node_order"].ToString());
                    node.m_guid = new Guid(m_reader["uid"].ToString());
                    node.m_isActive = Convert.ToBoolean(Convert.ToInt32(m_reader["active"]));
                    p_list.Add(node);
                    if (!cacheList.ContainsKey(node.m_guid.ToString()))
                    {
                        cacheList.Add(node.m_guid.ToString(), new TreeNode(node));
                    }
                }
                m_reader.Close();

                #region Lazyness Level implementation
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get TreeNode with lazyness level >0 is not implemented.");

                }
                #endregion
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (m_reader != null)
                {
                    m_reader.Close();
                }
                PersistenceFacade.GetInstance.CallDepth--;
            }
            return p_list;
        }

        /// <summary>
        /// Reads the row with the given uid regardless of node_key or active. Returns null when no
        /// row matches and throws when more than one does. CreateTable puts no unique constraint on
        /// uid, so uniqueness is checked here, after the reader has been closed.
        /// </summary>
        public override Object GetFromStorage(Guid guid)
        {
            IDataReader m_reader = null;

            TreeNode node = null;
            int p_count = 0;

            PersistenceFacade.GetInstance.CallDepth++;

            string query = string.Format("select * from {0} where uid='{1}';", m_tableName, guid);
            try
            {
                m_reader = m_dataAccess.ExecuteReader(query, true);
                while (m_reader.Read())
                {
                    node = new TreeNode();
                    node.NodeID = Convert.ToInt32(m_reader["node_id"].ToString());
                    node.NodeName = m_reader["node_name"].ToString();
                    node.NodeName170 = m_reader["node_name_170"].ToString();
                    node.ParentID = Convert.ToInt32(m_reader["node_parentid"].ToString());
                    node.NodeOrder = Convert.ToInt32(m_reader["node_order"].ToString());
                    node.m_guid = new Guid(m_reader["uid"].ToString());
                    node.m_isActive = Convert.ToBoolean(Convert.ToInt32(m_reader["active"]));
                    // Only the last row read is kept in node; p_count records whether there was
                    // more than one.
                    p_count++;
                }
                m_reader.Close();
                #region Lazyness Level implementation
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get TreeNode with lazyness level >0 is not implemented.");

                }
                #endregion
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (m_reader != null)
                {
                    m_reader.Close();
                }
                PersistenceFacade.GetInstance.CallDepth--;
            }
            if (p_count > 1)
            {
                // node holds the last row read, so its guid is the one that was asked for.
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", node.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", node.m_guid));
            }
            if (node != null)
            {
                // Uses Add without the ContainsKey check that the other loaders make.
                cacheList.Add(node.m_guid.ToString(), new TreeNode(node));
            }
            return node;
        }

        /// <summary>
        /// Stores the node as active. An empty m_guid means a new row under a fresh guid. Otherwise
        /// the row found by guid is updated, or a new row is inserted under that guid when none
        /// exists. Every branch updates the cache, and the insert branches copy the NodeID assigned
        /// by the sequence back onto the caller's object.
        /// </summary>
        public override void Set(Object obj)
        {
            TreeNode p_node = obj as TreeNode;
            if (p_node == null)
            {
                throw new Exception("Passed object is not of TreeNode type");
            }

            string query = null;
            // Overwrites whatever the caller had in m_isActive.
            p_node.m_isActive = true;
            if (p_node.m_guid == System.Guid.Empty)
            {
                // The fresh guid is assigned to the caller's object before the insert, so the
                // object keeps it even if the insert then fails.
                p_node.m_guid = Guid.NewGuid();
                try
                {
                    string p_node_name_170 = null;
                    // A null NodeName170 stays null, and string.Format writes it as an empty
                    // string, so '' is stored. NodeName has no such guard and must not be null.
                    if (p_node.NodeName170 != null)
                    {
                        p_node_name_170 = p_node.NodeName170.Replace("'", "''");
                    }
                    // node_id is left out so the sequence default fills it. node_key comes from
                    // the node's own TreeNodeType.
                    query = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) " +
                        "values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";
                    query = string.Format(query, m_tableName, p_node.NodeName.Replace("'", "''"), p_node_name_170,
                        p_node.ParentID, p_node.TreeNodeType.GetHashCode(),
                        p_node.NodeOrder, p_node.m_guid, p_node.m_isActive);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    Log.Instance.LogMsg("TreeNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + p_node.ToString(), Log.Level.Verbose);

                    // The row is read back by guid to learn the node_id the database assigned.
                    // That read-back node, not the caller's object, is what gets cached.
                    TreeNode p_myNode = (TreeNode)Get(p_node.m_guid);
                    p_node.NodeID = p_myNode.NodeID;
                    // The entry is replaced if present and added otherwise, so an older entry for
                    // the same guid cannot remain after the insert.
                    if (cacheList.ContainsKey(p_myNode.m_guid.ToString()))
                    {
                        cacheList[p_myNode.m_guid.ToString()] = new TreeNode(p_myNode);
                    }
                    else
                    {
                        cacheList.Add(p_myNode.m_guid.ToString(), new TreeNode(p_myNode));
                    }
                }
                catch (Exception e)
                {
                    // Failures in the insert or the read-back are rethrown with the query text and
                    // only the original message.
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                // For this lookup Guid takes precedence over m_guid, the reverse of the order used
                // by the cache filter in Get.
                Guid p_guid_obj = p_node.Guid;
                if (p_guid_obj == System.Guid.Empty)
                {
                    p_guid_obj = p_node.m_guid;
                }
                // When a row exists it is updated in place; the lookup result only supplies
                // NodeID.
                TreeNode p_nodeTemp = Get(p_guid_obj) as TreeNode;
                if (p_nodeTemp != null)
                {
                    try
                    {
                        string p_node_name_170 = null;
                        p_node.NodeID = p_nodeTemp.NodeID;
                        if (p_node.NodeName170 != null)
                        {
                            p_node_name_170 = p_node.NodeName170.Replace("'", "''");
                        }
                        // Rewrites every column except node_id and uid, including node_key taken
                        // from the node's TreeNodeType.
                        query = "update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', " +
                            "node_key='{4}', node_order='{5}', active={6} " +
                            "where uid='{7}';";
                        query = string.Format(query, m_tableName, p_node.NodeName.Replace("'", "''"), p_node_name_170,
                            p_node.ParentID, p_node.TreeNodeType.GetHashCode(),
                            p_node.NodeOrder, p_node.m_isActive, p_node.m_guid);
                        m_dataAccess.ExecuteNonQuery(query, true);
                        Log.Instance.LogMsg("TreeNodeMapper - node updated to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + p_node.ToString(), Log.Level.Verbose);

                        // The caller's node, now carrying the stored NodeID, replaces or creates
                        // the cache entry under m_guid.
                        if (cacheList.ContainsKey(p_node.m_guid.ToString()))
                        {
                            cacheList[p_node.m_guid.ToString()] = new TreeNode(p_node);
                        }
                        else
                        {
                            cacheList.Add(p_node.m_guid.ToString(), new TreeNode(p_node));
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                    }
                }
                else
                {
                    try
                    {
                        string p_node_name_170 = null;
                        if (p_node.NodeName170 != null)
                        {
                            p_node_name_170 = p_node.NodeName170.Replace("'", "''");
                        }
                        // A non-empty m_guid with no matching row is inserted under Guid when it is
                        // set, otherwise under m_guid, and read back by that same value.
                        query = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) " +
                            "values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";
                        query = string.Format(query, m_tableName, p_node.NodeName.Replace("'", "''"), p_node_name_170,
                            p_node.ParentID, p_node.TreeNodeType.GetHashCode(),
                            p_node.NodeOrder, p_guid_obj, p_node.m_isActive);
                        m_dataAccess.ExecuteNonQuery(query, true);
                        Log.Instance.LogMsg("TreeNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + p_node.ToString(), Log.Level.Verbose);

                        TreeNode p_myNode = (TreeNode)Get(p_guid_obj);
                        p_node.NodeID = p_myNode.NodeID;
                        if (cacheList.ContainsKey(p_myNode.m_guid.ToString()))
                        {
                            cacheList[p_myNode.m_guid.ToString()] = new TreeNode(p_myNode);
                        }
                        else
                        {
                            cacheList.Add(p_myNode.m_guid.ToString(), new TreeNode(p_myNode));
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the node's row by m_guid and drops its cache entry. isRealDelete is overwritten
        /// to true, so every call is a hard delete and logs a warning saying so.
        /// </summary>
        public override void Remove(Object obj, Boolean isRealDelete)
        {
            TreeNode p_node = obj as TreeNode;
            if (p_node == null)
            {
                throw new Exception("Passed object is not of TreeNode type");
            }
            isRealDelete = true;
            Log.Instance.LogMsg(String.Format("Force hard delete of TreeNode where uid = '{0}'", p_node.m_guid),
                                Log.Level.Warning);

            String query = null;
            if (isRealDelete)
            {
                try
                {
                    // When no row has this uid, the delete affects nothing and only the cache
                    // check runs.
                    query = String.Format("delete from {0} where uid = '{1}'", m_tableName, p_node.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    if (cacheList.ContainsKey(p_node.m_guid.ToString()))
                    {
                        cacheList.Remove(p_node.m_guid.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                p_node.m_isActive = false;
                try
                {
                    query = String.Format("update {0} set active={1} where uid='{2}'", m_tableName, p_node.m_isActive, p_node.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    if (cacheList.ContainsKey(p_node.m_guid.ToString()))
                    {
                        cacheList[p_node.m_guid.ToString()] = new TreeNode(p_node);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }

        /// <summary>
        /// Deletes every row whose uid is in a GuidListFilter's list. With no filter it falls back
        /// to deleting the entity by m_guid, and with neither it throws. When a filter is given,
        /// the entity is only type-checked and its own guid is ignored.
        /// </summary>
        public override void Remove(Object obj, Object objFilter, Boolean isRealDelete)
        {
            TreeNode p_node = obj as TreeNode;
            if (p_node == null)
            {
                throw new Exception("Passed object is not of TreeNode type");
            }
            p_filters.GuidListFilter p_filter = null;
            if (objFilter != null)
            {
                p_filter = objFilter as p_filters.GuidListFilter;
                if (p_filter == null)
                {
                    throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
                }
            }
            else if (p_node.m_guid != System.Guid.Empty)
            {
                Remove(obj, isRealDelete);
                return;
            }
            else
            {
                throw new Exception("Passed object has no Guid");
            }
            // As in the single-node Remove, the flag is forced to true, so the filter path always
            // deletes rows.
            isRealDelete = true;
            Log.Instance.LogMsg(String.Format("Force hard delete of TreeNode where uid in ('{0}')", string.Join("','", p_filter.p_GuidList)),
                                Log.Level.Warning);

            // Each guid string has its quotes doubled and null entries become empty strings before
            // joining. For example, {"a", "b"} gives a','b, which the query format wraps as
            // ('a','b').
            String p_guids = string.Join("','", p_filter.p_GuidList.Select(guid => (guid ?? string.Empty).Replace("'", "''")));
            String query = null;
            if (isRealDelete)
            {
                try
                {
                    query = String.Format("delete from {0} where uid in ('{1}')", m_tableName, p_guids);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    // Cache keys are the Guid.ToString() form, so only list entries written in
                    // exactly that form are removed from the cache, even though the database also
                    // matches other spellings of the same uuid.
                    for (Int32 i = 0; i < p_filter.p_GuidList.Length; i++)
                    {
                        if (cacheList.ContainsKey(p_filter.p_GuidList[i]))
                        {
                            cacheList.Remove(p_filter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                try
                {
                    query = String.Format("update {0} set active={1} where uid in ('{2}')", m_tableName, false, p_guids);
                    m_dataAccess.ExecuteNonQuery(query, true);
                    for (Int32 i = 0; i < p_filter.p_GuidList.Length; i++)
                    {
                        if (cacheList.ContainsKey(p_filter.p_GuidList[i]))
                        {
                            cacheList.Remove(p_filter.p_GuidList[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }

        /// <summary>
        /// Drops and then creates the table. A failed drop is only logged as a warning so that
        /// creation is still attempted; a failed creation is logged and rethrown.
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

        /// <summary>
        /// Creates the id sequence and then the table, in one batch, because node_id defaults to
        /// nextval of that sequence and it must exist first. uid has no unique constraint;
        /// node_name allows 50 characters and node_name_170 allows 12.
        /// </summary>
        public void CreateTable()
        {
            String query = null;
            try
            {
                query = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
                    "ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);
                query += string.Format("CREATE TABLE {0} (  node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                query += string.Format("node_name character varying(50) NOT NULL,  node_name_170 character varying(12),  " +
                    "node_parentid integer,  node_key smallint NOT NULL,  " +
                    "node_order integer NOT NULL, uid uuid, active boolean DEFAULT true,  " +
                    "CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id))" +
                    "WITH (OIDS=FALSE);ALTER TABLE tbl_mast_nodes OWNER TO postgres;");
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Exception during query {0}: {1}", query, e.Message));
            }
        }

        public void DropTable()
        {
            String query = null;
            try
            {
                // The table is dropped first because its node_id default depends on the sequence,
                // and PostgreSQL will not drop the sequence while that default exists. IF EXISTS
                // lets both statements run against an empty database.
                query = string.Format("DROP TABLE IF EXISTS {0};",m_tableName);
                query += string.Format("DROP SEQUENCE IF EXISTS {0};",m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Exception during remove of table {0}: {1}", query, e.Message));
            }
        }
    }
}
