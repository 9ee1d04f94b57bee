/*
 * Maps NodeBase objects to rows of a PostgreSQL table, reading, inserting, updating and deleting
 * them through DataAccess with SQL text built by string formatting. Filtered reads go through the
 * three-argument Get: once the full Get() load has set m_data_sync, they are answered from the
 * inherited cacheList keyed by the uid string; before that they pass to GetFromStorage, which
 * turns the same entity fields and filter objects into a where clause. Each storage read adds rows
 * that are not yet cached, and Set and Remove update cache entries after their statements run. The
 * storage reads raise PersistenceFacade CallDepth on entry and lower it in a finally block.
 * RecreateTable drops and rebuilds the table together with the sequence that numbers node_id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UltraWave_Suite.Database;
using UltraWave_Suite.Node;
using UltraWave_Suite.Persistency.Model.Filters;

namespace UltraWave_Suite.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Translates between NodeBase objects and rows of m_tableName; the cacheList and m_data_sync
    /// members it uses come from PersistenceLayerMapper.
    /// </summary>
    internal class NodeBaseMapper : PersistenceLayerMapper
    {
        private static string m_className = "NodeBase";
        /// <summary>
        /// Read-only access to the static m_className value.
        /// </summary>
        public static string className { get { return m_className; } }

        /// <summary>
        /// Created once in the constructor and used by every query method; all statements go
        /// through its ExecuteReader or ExecuteNonQuery with the second argument true.
        /// </summary>
        private DataAccess m_dataAccess;
        /// <summary>
        /// Table name substituted into every statement, and the table that CreateTable builds and
        /// DropTable removes.
        /// </summary>
        private string m_tableName = "tbl_mast_nodes";
        /// <summary>
        /// Sequence that supplies node_id defaults; CreateTable makes it before the table that
        /// refers to it, and DropTable removes it after the table.
        /// </summary>
        private string m_sequenceName = "seq_nodeid";

        /// <summary>
        /// Construction fails if DataAccess cannot be created: the error is logged and rethrown
        /// with the original as inner exception, so no mapper exists without a data access object.
        /// </summary>
        public NodeBaseMapper()
            : base()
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

        #region [ GET methods ]

        /// <summary>
        /// Loads every active row, returns one new NodeBase per row and adds rows whose uid is not
        /// yet a key to the cache. Reading without error sets m_data_sync, which makes later calls
        /// to the three-argument Get filter the cache instead of querying the database.
        /// </summary>
        public override List<object> Get()
        {
            List<object> nodeList = new List<object>();
            IDataReader dataReader = null;
            NodeBase node = null;

            // CallDepth stays raised for the whole read and is lowered in the finally block, so
            // nested mapper calls can see how deep they are; the lazyness check below compares
            // against it.
            PersistenceFacade.GetInstance.CallDepth++;

            // Only active rows are loaded here, so inactive rows reach the cache only through
            // GetFromStorage with an explicit inactive flag or through GetFromStorage(Guid).
            string query = string.Format(@"select * from {0} where active=true;", m_tableName);

            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    node = new NodeBase();

                    // Each column is read by name and converted through its string form; node_key
                    // is cast to the tree node type enum, uid is parsed into a Guid, and active is
                    // turned into an int and then a bool.
                    node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    node.NodeName = dataReader["node_name"].ToString();
                    node.NodeName170 = dataReader["node_name_170"].ToString();
                    node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                    node.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)(Convert.ToInt32(dataReader["node_key"].ToString()));
                    node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    node.m_guid = new Guid(dataReader["uid"].ToString());
                    node.m_isActive = Convert.ToBoolean( Convert.ToInt32(dataReader["active"]) );

                    nodeList.Add(node);
                    
                    // An existing cache entry is kept as it is, so a row cached by an earlier read
                    // is not refreshed here; the key is the uid in Guid.ToString() form.
                    if (!cacheList.ContainsKey(node.m_guid.ToString()))
                    {
                        cacheList.Add(node.m_guid.ToString(), new NodeBase(node));
                    }
                }

                dataReader.Close();

                // Once set, the three-argument Get answers from the cache instead of the database.
                m_data_sync = true;

                // At the outermost call CallDepth is 1, so with LazynessLevel 0 the check passes;
                // with LazynessLevel 2 at depth 1 it throws, and the catch below logs and rewraps
                // that exception.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                // The new exception carries the full text of the original, stack trace included,
                // in its message rather than as inner exception.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                // This second Close covers the path where reading threw before the explicit Close
                // above was reached.
                if (dataReader != null)
                    dataReader.Close();

                PersistenceFacade.GetInstance.CallDepth--;
            }  

            return nodeList;
        }

        /// <summary>
        /// Search by example with no filter objects.
        /// </summary>
        public override List<object> Get(object entity)
        {
            return Get(entity, null);
        }

        /// <summary>
        /// Routes a single filter to the matching slot of the three-argument Get: a
        /// NodeIDListFilter goes first, an OrderFilter second, null leaves both empty, and any
        /// other type throws.
        /// </summary>
        public override List<object> Get(object entity, object filterObj)
        {
            if (filterObj == null)
            {
                return Get(entity, null, null);
            }
            else if (filterObj is NodeIDListFilter)
            {
                return Get(entity, (NodeIDListFilter)filterObj, null);
            }
            else if (filterObj is OrderFilter)
            {
                return Get(entity, null, (OrderFilter)filterObj);
            }
            else
            {
                throw new Exception("Passed filter object does not correspond to one of filter object type.");
            }
        }

        /// <summary>
        /// Search by example: each field set on entity narrows the result, filterObj1 restricts by
        /// node ids and filterObj2 sorts. When m_data_sync is true the search runs over cached
        /// items with LINQ and returns new NodeBase objects built from them; otherwise all three
        /// arguments are passed unchanged to GetFromStorage.
        /// </summary>
        public override List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            NodeBase node = null;
            // A null entity means no field conditions; a non-null entity of another type is
            // rejected before any work.
            if (entity != null)
            {
                node = entity as NodeBase;
               
                if (node == null)
                {
                    throw new Exception("Passed entity object is not of NodeBase type");
                }
            }

            // Nothing in this class clears the flag, so after one full Get() every later filtered
            // read is served from the cache.
            if (m_data_sync)
            {
                // Get data from cache
                var nodeBaseEnumerable = cacheList.Values.Select(myCacheItem => myCacheItem);

                #region [ Apply query object filter to IEnumerable list ]

                // Each Where is chained onto the previous one, so the conditions combine with AND;
                // nothing is evaluated until the foreach below enumerates the sequence.
                if (node != null)
                {
                    // Guid.Empty, null numbers and null or empty names mean 'not set' and add no
                    // condition; for example, an entity with only ParentID 4 set returns the
                    // cached children of node 4.
                    if (node.Guid != Guid.Empty)
                    {
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => ((NodeBase)myCacheItem).m_guid == node.Guid);
                    }

                    if (node.NodeID != null && node.NodeID.HasValue)
                    {
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => ((NodeBase)myCacheItem).NodeID == node.NodeID);
                    }
                    if (node.NodeName != null && node.NodeName != string.Empty)
                    {
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => ((NodeBase)myCacheItem).NodeName == node.NodeName);
                    }

                    if (node.NodeName170 != null && node.NodeName170 != string.Empty)
                    {
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => ((NodeBase)myCacheItem).NodeName170 == node.NodeName170);
                    }

                    if (node.ParentID != null && node.ParentID.HasValue)
                    {
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => ((NodeBase)myCacheItem).ParentID == node.ParentID);
                    }

                    if (node.NodeOrder != null && node.NodeOrder.HasValue)
                    {
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => ((NodeBase)myCacheItem).NodeOrder == node.NodeOrder);
                    }

                    // The active flag filters only when it is set on entity; if it is unset,
                    // cached items are returned whatever their active state, whereas
                    // GetFromStorage adds active=true in that case.
                    if (node.m_isActive != null && node.m_isActive.HasValue)
                    {
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => ((NodeBase)myCacheItem).m_isActive == node.m_isActive);
                    } 
                }

                #endregion

                #region [ Apply filter object filter to IEnumerable list ]

                if (filterObj1 != null)
                {
                    NodeIDListFilter filter = filterObj1 as NodeIDListFilter;
                    if (filter != null)
                    {
                        // The id list holds strings, so each node id is compared through its
                        // ToString form: a list of "3" and "7" keeps nodes 3 and 7, while an entry
                        // " 3" with a leading space matches nothing here.
                        nodeBaseEnumerable = nodeBaseEnumerable.Where(myCacheItem => filter.p_NodeIDList.Contains(((NodeBase)myCacheItem).NodeID.Value.ToString()) );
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
                        // Sorting comes after all filtering; an unlisted OrderBy value falls back
                        // to node id, as it does in GetFromStorage.
                        switch (filter.p_order_By)
                        {
                            case OrderBy.node_id:
                                nodeBaseEnumerable = nodeBaseEnumerable.OrderBy(myCacheItem => ((NodeBase)myCacheItem).NodeID);
                                break;
                            case OrderBy.node_order:
                                nodeBaseEnumerable = nodeBaseEnumerable.OrderBy(myCacheItem => ((NodeBase)myCacheItem).NodeOrder);
                                break;
                            case OrderBy.node_id_and_node_order:
                                nodeBaseEnumerable = nodeBaseEnumerable.OrderBy(myCacheItem => ((NodeBase)myCacheItem).NodeID).ThenBy(myCacheItem => ((NodeBase)myCacheItem).NodeOrder);
                                break;
                            default:
                                nodeBaseEnumerable = nodeBaseEnumerable.OrderBy(myCacheItem => ((NodeBase)myCacheItem).NodeID);
                                break;
                        }

                    }
                    else
                    {
                        throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                    }
                } 

                #endregion

                // Enumerating below runs every deferred filter and the sort against the cache
                // contents as they are at this moment.
                List<object> output = new List<object>();
                foreach (NodeBase nodeBaseItem in nodeBaseEnumerable)
                {
                    // make a copy from cache
                    output.Add(new NodeBase(nodeBaseItem));
                }
                return output;
            }
            else
            {
                // Get data from storage
                return GetFromStorage(entity, filterObj1, filterObj2);
            }
        }

        /// <summary>
        /// Builds one select over m_tableName from the same entity fields and filters that the
        /// cache path uses, runs it, and returns new NodeBase objects, adding uncached rows to the
        /// cache. Unlike Get(), it leaves m_data_sync alone, so a filtered read never switches
        /// later reads to the cache.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<object> nodeList = new List<object>();
            IDataReader dataReader = null;
            // Tracks whether 'where' has been written yet: the first condition is preceded by
            // 'where' and each later one by 'and'.
            bool whereclause_added = false;
            NodeBase node = null;

            PersistenceFacade.GetInstance.CallDepth++;

            if (entity != null)
            {
                node = entity as NodeBase;

                if (node == null)
                {
                    throw new Exception("Passed entity object is not of NodeBase type");
                }
            }

            #region [ Sql query object filter logic ]

            // Trace for an entity with NodeID 5, NodeName A'B and nothing else set: select * from
            // tbl_mast_nodes where node_id='5' and node_name='A''B' and active=true.
            string query = string.Format(@"select * from {0} ", m_tableName);

            if (node != null)
            {
                if (node.NodeID != null && node.NodeID.HasValue)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("node_id='{0}' ", node.NodeID);
                    whereclause_added = true;
                }

                if (node.NodeName != null && node.NodeName != string.Empty)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    // Single quotes are doubled so that a name containing one stays inside the SQL
                    // string literal.
                    query += string.Format("node_name='{0}' ", node.NodeName.Replace("'", "''")); // issue with string quote
                    whereclause_added = true;
                }

                if (node.NodeName170 != null && node.NodeName170 != string.Empty)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("node_name_170='{0}' ", node.NodeName170.Replace("'", "''")); // issue with string quote
                    whereclause_added = true;
                }

                if (node.ParentID != null && node.ParentID.HasValue)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("node_parentid='{0}' ", node.ParentID);
                    whereclause_added = true;
                }

                if (node.NodeOrder != null && node.NodeOrder.HasValue)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("node_order='{0}' ", node.NodeOrder);
                    whereclause_added = true;
                }

                // Guid.Empty adds no uid condition; any other uid is written in its hyphenated
                // string form.
                if (node.m_guid != Guid.Empty)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("uid='{0}' ", node.m_guid);
                    whereclause_added = true;
                }

                // An explicit active flag is written as True or False; when the flag is unset, the
                // query is limited to active rows.
                if (node.m_isActive != null && node.m_isActive.HasValue)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("active={0} ", node.m_isActive);
                    whereclause_added = true;
                }
                else
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    query += string.Format("active=true ");
                    whereclause_added = true;
                }
            }
            else
            {
                // Without an entity the query returns only active rows, as Get() does.
                if (!whereclause_added)
                {
                    query += string.Format("where ");
                }
                else
                {
                    query += string.Format("and ");
                }

                query += string.Format("active=true ");
                whereclause_added = true;
            }

            if (filterObj1 != null)
            {
                NodeIDListFilter filter = filterObj1 as NodeIDListFilter;
           
                if (filter != null)
                {
                    if (!whereclause_added)
                    {
                        query += string.Format("where ");
                    }
                    else
                    {
                        query += string.Format("and ");
                    }

                    // Each id string is trimmed, parsed as an int and written back in invariant
                    // form, so ' 3' and '7' become node_id in (3,7); an entry that is not a number
                    // makes int.Parse throw FormatException here, before the query runs.
                    query += string.Format("node_id in ({0}) ", string.Join(",", filter.p_NodeIDList.Select(id => int.Parse(id.Trim()).ToString(System.Globalization.CultureInfo.InvariantCulture))));
                    whereclause_added = true;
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
                    // The column names mirror the OrderBy members, and an unlisted value again
                    // orders by node_id.
                    string orderby_txt = null;
                    switch (filter.p_order_By)
                    {
                        case OrderBy.node_id:
                            orderby_txt = "node_id";
                            break;
                        case OrderBy.node_order:
                            orderby_txt = "node_order";
                            break;
                        case OrderBy.node_id_and_node_order:
                            orderby_txt = "node_id, node_order";
                            break;
                        default:
                            orderby_txt = "node_id";
                            break;
                    }

                    query += string.Format("order by {0} ", orderby_txt);
                }
                else
                {
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }
            }
            #endregion

            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    node = new NodeBase();

                    node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    node.NodeName = dataReader["node_name"].ToString();
                    node.NodeName170 = dataReader["node_name_170"].ToString();
                    node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                    node.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)(Convert.ToInt32(dataReader["node_key"].ToString()));
                    node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    node.m_guid = new Guid(dataReader["uid"].ToString());
                    node.m_isActive = Convert.ToBoolean( Convert.ToInt32(dataReader["active"]) );

                    nodeList.Add(node);

                    // As in Get(), rows already in the cache keep their cached entry.
                    if (!cacheList.ContainsKey(node.m_guid.ToString()))
                    {
                        cacheList.Add(node.m_guid.ToString(), new NodeBase(node));
                    }
                }

                dataReader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                PersistenceFacade.GetInstance.CallDepth--;
            }

            return nodeList;
        }

        /// <summary>
        /// Reads the row whose uid equals guid and returns it as a NodeBase, or null when no row
        /// matches. More than one matching row is an error, reported with the uid of the last row
        /// read.
        /// </summary>
        public override object GetFromStorage(Guid guid)
        {
            IDataReader dataReader = null;
            NodeBase node = null;
            int count = 0;

            PersistenceFacade.GetInstance.CallDepth++;

            string query = string.Format(@"select * from {0} where uid='{1}';", m_tableName, guid);

            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                // Each row overwrites node, so after the loop node holds the last row read and
                // count holds the number of matching rows.
                while (dataReader.Read())
                {
                    node = new NodeBase();

                    node.NodeID = Convert.ToInt32(dataReader["node_id"].ToString());
                    node.NodeName = dataReader["node_name"].ToString();
                    node.NodeName170 = dataReader["node_name_170"].ToString();
                    node.ParentID = Convert.ToInt32(dataReader["node_parentid"].ToString());
                    node.TreeNodeType = (NodeBusinessLogic.TreeNodeTypes)(Convert.ToInt32(dataReader["node_key"].ToString()));
                    node.NodeOrder = Convert.ToInt32(dataReader["node_order"].ToString());
                    node.m_guid = new Guid(dataReader["uid"].ToString());
                    node.m_isActive = Convert.ToBoolean( Convert.ToInt32(dataReader["active"]) );

                    count++;
                }

                dataReader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e);
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();

                PersistenceFacade.GetInstance.CallDepth--;
            }

            // The uniqueness check runs after the reader is closed and CallDepth is restored, so
            // this exception bypasses the catch above and reaches the caller unwrapped.
            if (count > 1)
            {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", node.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", node.m_guid));
            }

            // A found row is added to the cache as a new NodeBase built from it.
            if (node != null)
            {
                cacheList.Add(node.m_guid.ToString(), new NodeBase(node));
            }

            return node;
        }
        #endregion
        

        #region [ SET methods ]
        
        /// <summary>
        /// Saves a node. A node without a uid is inserted and receives a new uid and its node_id; a
        /// node with a uid updates the row that has that uid. Both paths mark the node active and
        /// put a new NodeBase built from it into the cache.
        /// </summary>
        public override void Set(object obj)
        {
            NodeBase node = obj as NodeBase;

            if (node == null)
            {
                throw new Exception("Passed object is not of NodeBase type");
            }

            string query = null;
            // Set always writes active=true, so saving a node also reactivates it.
            node.m_isActive = true;
            
            // Guid.Empty marks a node that has not been stored yet.
            if (node.m_guid == Guid.Empty)
            {
                #region [ INSERT record ]

                // Create new record
                node.m_guid = Guid.NewGuid();

                try
                {
                    // A null NodeName170 stays null, and string.Format writes null as an empty
                    // string, so the column receives '' rather than NULL.
                    string node_name170 = null;
                    if (node.NodeName170 != null)
                        node_name170 = node.NodeName170.Replace("'", "''"); // issue with string quote
                    
                    // node_id is left out so that the column default draws the next value from the
                    // sequence; the uid is generated in code, not in the database.
                    query = @"insert into {0} "
                            + "( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) "
                            + "values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";

                    // node_key receives TreeNodeType.GetHashCode() and active receives the bool,
                    // formatted as True. NodeName must not be null, because Replace is called on
                    // it.
                    query = string.Format(query,
                        m_tableName,
                        node.NodeName.Replace("'", "''"), // issue with string quote
                        node_name170,
                        node.ParentID,
                        node.TreeNodeType.GetHashCode(),
                        node.NodeOrder,                        
                        node.m_guid,
                        node.m_isActive);

                    try
                    {
                        m_dataAccess.ExecuteNonQuery(query, true);
                    }
                    catch
                    {
                        // Nothing was stored, so the object stays new and a later Set inserts again.
                        node.m_guid = Guid.Empty;
                        throw;
                    }

                    // The new row is read back by its uid to learn the node_id the sequence
                    // assigned, and that id is copied onto the caller's object.
                    NodeBase newEntity = (NodeBase)Get(node.m_guid); // to get key

                    node.NodeID = newEntity.NodeID;

                    // Replacing an existing key avoids a duplicate-key error when the read-back
                    // has already cached this uid.
                    if (cacheList.ContainsKey(newEntity.m_guid.ToString()))
                    {
                        cacheList[newEntity.m_guid.ToString()] = new NodeBase(newEntity);
                    }
                    else
                    {
                        cacheList.Add(newEntity.m_guid.ToString(), new NodeBase(newEntity));
                    }


                }
                catch (Exception e)
                {
                    // Errors from any step, the read-back included, are reported with the query
                    // text and the original message.
                    throw new Exception(string.Format("Exception during query {0}: {1}", query,  e.Message));
                }

                #endregion
            }
            else
            {
                #region [ UPDATE record ]

                // Update existing record

                try
                {
                    string node_name170 = null;
                    if (node.NodeName170 != null)
                        node_name170 = node.NodeName170.Replace("'", "''"); // issue with string quote

                    // The row is matched by uid, so NodeID on the object is neither used to find
                    // the row nor written.
                    query = @"update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', node_key='{4}', node_order='{5}', active={6} where uid='{7}';";
                    query = string.Format(query,
                        m_tableName,
                        node.NodeName.Replace("'", "''"), // issue with string quote
                        node_name170,
                        node.ParentID,
                        node.TreeNodeType.GetHashCode(),
                        node.NodeOrder,
                        node.m_isActive,
                        node.m_guid);

                    m_dataAccess.ExecuteNonQuery(query, true);

                    // The cache receives a new NodeBase built from the saved object, replacing any
                    // entry for that uid.
                    if (cacheList.ContainsKey(node.m_guid.ToString()))
                    {
                        cacheList[node.m_guid.ToString()] = new NodeBase(node);
                    }
                    else
                    {
                        cacheList.Add(node.m_guid.ToString(), new NodeBase(node));
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message) );
                }

                #endregion
            }
        }

        #endregion

        #region [ REMOVE methods ]

        /// <summary>
        /// Deletes the node's row by uid and drops its cache entry.
        /// </summary>
        public override void Remove(object obj, bool isRealDelete)
        {
            NodeBase node = obj as NodeBase;

            if (node == null)
            {
                throw new Exception("Passed object is not of NodeBase type");
            }

            // The argument is overwritten, so the delete branch runs whatever the caller passed,
            // and the warning below records each such delete.
            isRealDelete = true; // force hard delete of object

            Log.Instance.LogMsg(string.Format("Force hard delete of NodeBase where uid = '{0}'", node.m_guid), Log.Level.Warning);

            string query = null;

            if (isRealDelete)
            {
                #region [ DELETE record ]

                // Remove current record from table

                try
                {
                    query = string.Format(@"delete from {0} where uid = '{1}'", m_tableName, node.m_guid);

                    m_dataAccess.ExecuteNonQuery(query, true);

                    // The cache entry is removed only after the statement succeeds; if the
                    // statement throws, the cache still holds the node.
                    if (cacheList.ContainsKey(node.m_guid.ToString()))
                    {
                        cacheList.Remove(node.m_guid.ToString());
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }

                #endregion
            }
            else
            {
                #region [ DECOMISSION record ]

                // make current record inactive
                node.m_isActive = false;

                try 
                {
                    query = string.Format(@"update {0} set active={1} where uid='{2}'", m_tableName, node.m_isActive, node.m_guid);

                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (cacheList.ContainsKey(node.m_guid.ToString()))
                    {
                        cacheList.Remove(node.m_guid.ToString());
                    }
                }
                catch (Exception e) 
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message) );
                }
                

                #endregion
            }
        }

        /// <summary>
        /// Removes several rows at once using the uid strings in a GuidListFilter. obj must be a
        /// NodeBase even when the filter names the rows. Without a filter the call falls back to
        /// removing obj alone by its uid, and a node with Guid.Empty is then rejected.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            NodeBase node = obj as NodeBase;

            if (node == null)
            {
                throw new Exception("Passed object is not of NodeBase type");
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
                // With no filter the uid alone identifies the row, so the call is handed to the
                // single-object Remove.
                if (node.m_guid != Guid.Empty)
                {
                    Remove(obj, isRealDelete);
                    return;
                }
                else
                    throw new Exception("Passed object has no Guid");
            }

            // As in the single-object overload, the flag is forced to a hard delete.
            isRealDelete = true; // force hard delete of object

            // The log lists the filter strings as given, before JoinGuids normalizes them.
            Log.Instance.LogMsg(string.Format("Force hard delete of NodeBase where uid in ('{0}')", string.Join("','", guidListFilter.p_GuidList)), Log.Level.Warning);
            
            string query = null;

            if (isRealDelete)
            {
                #region [ DELETE record ]

                // Remove current record from table

                try
                {
                    // JoinGuids runs inside the try, so a malformed uid string is reported through
                    // the catch below while query is still null.
                    query = string.Format(@"delete from {0} where uid in ('{1}')", m_tableName, JoinGuids(guidListFilter.p_GuidList) );

                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Cache keys are Guid.ToString() forms, so an entry is evicted only when the
                    // filter string matches that form exactly, even though the SQL matched the
                    // normalized uid.
                    for(int i=0; i<guidListFilter.p_GuidList.Length; i++)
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

                #endregion
            }
            else
            {
                #region [ DECOMISSION record ]

                // make current record inactive

                try 
                {
                    query = string.Format(@"update {0} set active={1} where uid in ('{2}')", m_tableName, false, JoinGuids(guidListFilter.p_GuidList) );

                    m_dataAccess.ExecuteNonQuery(query, true);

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
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message) );
                }
                

                #endregion
            }
        }

        /// <summary>
        /// Parses each trimmed string as a Guid and joins the string forms with ',' so that the
        /// caller's surrounding quotes complete the list: entries g1 and g2 give g1','g2, and the
        /// query reads uid in ('g1','g2'). A string that is not a Guid throws FormatException.
        /// </summary>
        private static string JoinGuids(IEnumerable<string> guids)
        {
            return string.Join("','", guids.Select(g => new Guid(g.Trim()).ToString()));
        }

        #endregion


        #region [ Table administration logic ]

        /// <summary>
        /// Drop errors are only logged as warnings, so recreating works when the table does not yet
        /// exist; create errors are logged and rethrown.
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
            catch( Exception e)
            {
                Log.Instance.LogMsg(e.Message, Log.Level.Error);
                throw e;
            }          
        }

        /// <summary>
        /// Creates the sequence first because the node_id default refers to it, then the table; all
        /// statements go to the database as one batch in a single call.
        /// </summary>
        public void CreateTable()
        {
            string query = null;

            try
            {
                // The sequence starts at 1 and steps by 1, so the first inserted node gets node_id
                // 1.
                query = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;", m_sequenceName );
                query += string.Format("ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);
                // node_id defaults to the next value of the sequence, which is how the insert in
                // Set gets its key; active defaults to true.
                query += string.Format("CREATE TABLE {0} (  node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                query += string.Format("node_name character varying(50) NOT NULL,  node_name_170 character varying(12),  node_parentid integer,  node_key smallint NOT NULL,  node_order integer NOT NULL, uid uuid, active boolean DEFAULT true,"+
                                        "  CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id))"+
                                        "WITH (OIDS=FALSE);"+
                                        "ALTER TABLE tbl_mast_nodes OWNER TO postgres;");
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
            }              
        }

        /// <summary>
        /// The table is dropped first because its node_id default depends on the sequence; IF
        /// EXISTS keeps either drop from failing when the object is absent.
        /// </summary>
        public void DropTable()
        {
            string query = null;

            try
            {
                query = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                query += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}",query, e.Message));
            }  
        }

        #endregion
    }
}
