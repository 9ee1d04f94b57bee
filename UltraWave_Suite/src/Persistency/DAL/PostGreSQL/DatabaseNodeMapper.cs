/*
 * Reads, caches, saves and deletes DatabaseNode rows in the PostgreSQL node table, where Database
 * nodes are the rows whose node_key equals the numeric value of the Database tree-node type. Get()
 * loads every active Database row, fills the inherited cache dictionary keyed by guid text and
 * sets the sync flag. Once that flag is set, the filtered Get overloads answer from the cache;
 * before that they fall through to GetFromStorage, which builds the matching SQL instead. Set
 * inserts or updates a row and reads it back by guid to learn the sequence-assigned node_id, and
 * the Remove overloads hard-delete rows and drop their cache entries. The read methods raise the
 * facade's CallDepth on entry and lower it again in their finally blocks.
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
    /// Mapper (DAO Class) for the DatabaseNode on  PostGreSQL.
    /// </summary>
    class DatabaseNodeMapper : PersistenceLayerMapper
    {
        #region class attributes
        /// <summary>
        /// Returned unchanged by the static className accessor at the end of the class.
        /// </summary>
        private static string m_className = "DatabaseNode";
        /// <summary>
        /// Created once in the constructor and shared by every query, insert, update, delete and
        /// table statement below.
        /// </summary>
        private DataAccess m_dataAccess;
        /// <summary>
        /// Table used by every statement here, including the CREATE and DROP statements in the
        /// administrative methods.
        /// </summary>
        private string m_tableName = "tbl_mast_nodes";
        /// <summary>
        /// Sequence that supplies node_id through the column default set up in CreateTable; it is
        /// created and dropped together with the table.
        /// </summary>
        private string m_sequenceName = "seq_nodeid";
        #endregion

        #region constructors

        /// <summary>
        /// Primary constructor for the DatabaseNodeMapper.
        /// </summary>
        public DatabaseNodeMapper()
        {
            // A mapper is never left without a DataAccess: if creating one fails, the constructor
            // throws, so no half-built instance is returned.
            try
            {
                m_dataAccess = new DataAccess();
            }
            catch (Exception _ex)
            {
                // The failure is logged first and then rethrown wrapped, keeping the original
                // exception as the inner exception.
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", _ex);
            }
        }


        #endregion

        #region interface methods

        /// <summary>
        /// Obtains the collection of all Database node from storage with an initial query.
        /// </summary>
        /// <returns>A collection of DatabaseNode objects.</returns>
        public override List<Object> Get()
        {
            // Collects every row read; the same nodes are also offered to the cache below.
            List<Object> _databaseNodes = new List<Object>();

            IDataReader _reader = null;
            DatabaseNode _databaseNode = null;

            // Raised before the query and lowered in the finally block, so the lazy-loading check
            // below sees the depth of this call.
            PersistenceFacade.GetInstance.CallDepth++;

            // Only active rows of the Database node type are read; GetHashCode on the enum value
            // yields its underlying number, which is stored in node_key.
            String _sqlString = String.Format("select * from {0} where node_key={1} and active=true;", m_tableName, NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());

            try
            {
                // The SQL is run as a plain string with no parameters; the reader stays open until
                // one of the Close calls below.
                _reader = m_dataAccess.ExecuteReader(_sqlString, true);

                // One DatabaseNode is built per returned row, in the order the database returns
                // them, since the query has no ORDER BY.
                while (_reader.Read())
                {
                    _databaseNode = new DatabaseNode();
                    // Numeric columns are read as text and parsed, so a NULL column becomes an
                    // empty string and Convert.ToInt32 throws; the catch below then wraps that as
                    // a read failure.
                    _databaseNode.NodeID = Convert.ToInt32((_reader["node_id"]).ToString());
                    _databaseNode.NodeName = _reader["node_name"].ToString();
                    _databaseNode.NodeName170 = _reader["node_name_170"].ToString();
                    _databaseNode.ParentID = Convert.ToInt32((_reader["node_parentid"]).ToString());
                    _databaseNode.NodeOrder = Convert.ToInt32((_reader["node_order"]).ToString());
                    // new Guid throws on an empty or malformed uid, which also ends the whole read
                    // through the catch.
                    _databaseNode.m_guid = new Guid(_reader["uid"].ToString());
                    // The active flag is turned into an int before the bool, so a reader value of
                    // true or 1 both give true.
                    _databaseNode.m_isActive = Convert.ToBoolean(Convert.ToInt32(_reader["active"]));

                    _databaseNodes.Add(_databaseNode);

                    // An entry already in the cache is kept as it is; only guids not yet present
                    // are added, so this read never overwrites cached state.
                    if (!cacheList.ContainsKey(_databaseNode.m_guid.ToString()))
                    {
                        cacheList.Add(_databaseNode.m_guid.ToString(), new DatabaseNode(_databaseNode));
                    }

                }

                // Closed here so the reader is released before the lazy-loading check; the finally
                // block closes it again on every path.
                _reader.Close();

                // Set only after every row has been read without error; from now on the
                // Get(entity, ...) overloads answer from the cache instead of the database.
                m_data_sync = true;

                //if within Lazyness boundaries get associated elements
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    // With the depth already raised, a top-level call has CallDepth 1; with
                    // LazynessLevel 0 or 1 the check is false, but with LazynessLevel 2 it is 1 <
                    // 2 and the call throws here.
                    throw new Exception("Get NodeBase with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception _ex)
            {
                // Any failure, including the lazy-loading exception above, is logged and rethrown
                // with the original exception folded into the message text.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + _ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + _ex);
            }
            finally
            {
                // Runs on success and on failure, so the reader is released and CallDepth returns
                // to its value from before the call.
                if (_reader != null) _reader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }

            return _databaseNodes;
        }

        /// <summary>
        /// Obtains the collection of all DatabaseNodes from storage with an initial query, checks for equality of all nonempty elements.
        /// </summary>
        /// <param name="entity">Reference data set for the returned collection.</param>
        /// <returns>A collection of DatabaseNode objects, compared to the reference node.</returns>
        public override List<Object> Get(Object entity)
        {
            // Delegates with no filter, so it returns every cached or stored node that matches the
            // entity's set fields.
            return Get(entity, null);
        }

        /// <summary>
        /// Obtains the collection of DatabaseNodes from storage with an initial query, checks for equality of all nonempty elements.
        /// Cross references to nodeIDs in List and orders them as specified, maximum 1 filterObj.
        /// </summary>
        /// <param name="entity">Reference data set for the returned collection.</param>
        /// <param name="filterObj">Multiple optional filter objects.</param>
        /// <returns>A collection of DatabaseNode objects compared as specified.</returns>
        public override List<Object> Get(Object entity, Object filterObj)
        {
            // At most one filter is accepted here: its runtime type decides whether it fills the
            // ID-list slot or the ordering slot of the three-argument overload.
            if (filterObj == null)
            {
                return Get(entity, null, null);
            }
            else if(filterObj is NodeIDListFilter)
            {
                return Get(entity, filterObj as NodeIDListFilter, null);
            }
            else if (filterObj is OrderFilter)
            {
                return Get(entity, null, filterObj as OrderFilter);
            }
            else
            {
                // should never reach here
                throw new Exception("Passed filter object does not correspond to one of filter object type.");
            }
        }

        /// <summary>
        /// Obtains the collection of DatabaseNodes from storage with an initial query, checks for equality of all nonempty elements.
        /// Cross references to nodeIDs in List and orders them as specified.
        /// </summary>
        /// <param name="entity">Reference data set for the returned collection.</param>
        /// <param name="filterObj1">NodeIDListFilter instance.</param>
        /// <param name="filterObj2">OrderFilter instance.</param>
        /// <returns>A collection of DatabaseNode objects compared as specified.</returns>
        public override List<Object> Get(Object entity, Object filterObj1, Object filterObj2)
        {
            DatabaseNode _databaseNode = entity as DatabaseNode;
            if (_databaseNode == null)
            {
                // Every lookup needs a DatabaseNode as its template; any other type, or null, is
                // rejected before the cache or the database is touched.
                throw new Exception("Passed entity object is not of DatabaseNode type");
            }
            // The cache path is taken only after Get() has loaded all active Database rows; until
            // then every call goes to GetFromStorage.
            if (m_data_sync)
            {
                // Starts from every cached node; each filled field of the template below adds
                // another Where, so the matches are the nodes equal in all filled fields.
                IEnumerable<Object> _query = cacheList.Values.Select(myCacheItem => myCacheItem);
                // The m_guid field wins when it is set; the Guid property is compared only when
                // m_guid is empty.
                if (_databaseNode.m_guid != Guid.Empty)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).m_guid == _databaseNode.m_guid);
                }
                else if (_databaseNode.Guid != Guid.Empty)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).m_guid == _databaseNode.Guid);
                }

                // Nullable fields count as unset when null; a value of 0 is still matched. For
                // example, ParentID 0 keeps only nodes whose ParentID is 0.
                if (_databaseNode.NodeID != null)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeID == _databaseNode.NodeID);
                }

                // Names count as unset when null or empty, so an empty string never narrows the
                // result.
                if (_databaseNode.NodeName != null && _databaseNode.NodeName != String.Empty)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeName == _databaseNode.NodeName);
                }

                if (_databaseNode.NodeName170 != null && _databaseNode.NodeName170 != String.Empty)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeName170 == _databaseNode.NodeName170);
                }

                if (_databaseNode.ParentID != null)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).ParentID == _databaseNode.ParentID);
                }

                if (_databaseNode.NodeOrder != null)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).NodeOrder == _databaseNode.NodeOrder);
                }

                // When m_isActive is null, inactive cached nodes are not filtered out on this
                // path.
                if (_databaseNode.m_isActive != null)
                {
                    _query = _query.Where(myCacheItem => ((DatabaseNode)myCacheItem).m_isActive == _databaseNode.m_isActive);
                }

                if (filterObj1 != null)
                {
                    NodeIDListFilter _nodeIDListFilter = filterObj1 as NodeIDListFilter;
                    if (_nodeIDListFilter != null)
                    {
                        // Node IDs are compared as text: a list entry "12" matches NodeID 12, but
                        // an entry such as " 12" or "012" does not.
                        _query = _query.Where(myCacheItem => _nodeIDListFilter.p_NodeIDList.Contains(((DatabaseNode)myCacheItem).NodeID.Value.ToString()));
                    }
                    else
                    {
                        // should never reach here
                        throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                    }
                }

                if (filterObj2 != null)
                {
                    OrderFilter _orderFilter = filterObj2 as OrderFilter;
                    if (_orderFilter != null)
                    {
                        // Ordering is applied only when an OrderFilter is passed; without one the
                        // nodes come in the cache dictionary's enumeration order.
                        switch (_orderFilter.p_order_By)
                        {
                            case OrderBy.node_id:
                                _query = _query.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeID);
                                break;
                            case OrderBy.node_order:
                                _query = _query.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeOrder);
                                break;
                            // Sorts by NodeID first and uses NodeOrder only to break ties between
                            // equal NodeIDs.
                            case OrderBy.node_id_and_node_order:
                                _query = _query.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeID).ThenBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeOrder);
                                break;
                            // Any other OrderBy value falls back to ordering by NodeID.
                            default:
                                _query = _query.OrderBy(myCacheItem => ((DatabaseNode)myCacheItem).NodeID);
                                break;
                        }
                    }
                    else
                    {
                        // should never reach here
                        throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                    }
                }
                // The query is evaluated only here; each match is returned as a new DatabaseNode
                // built from the cached one rather than as the cache entry itself.
                List<Object> _databaseNodes = new List<Object>();
                foreach (DatabaseNode _node in _query)
                {
                    _databaseNodes.Add(new DatabaseNode(_node));
                }
                return _databaseNodes;
            }
            else
            {
                // Before the sync flag is set, the same template and filters are turned into SQL
                // and run against the table.
                return GetFromStorage(entity, filterObj1, filterObj2);
            }
        }

        /// <summary>
        /// Builds a SELECT from the template's filled fields and the optional filters, runs it, and
        /// returns one new DatabaseNode per row. The node_key condition is always added, and the
        /// active condition defaults to active=true when m_isActive is null. Rows not yet cached
        /// are added to the cache.
        /// </summary>
        public List<Object> GetFromStorage(Object entity, Object filterObj1, Object filterObj2)
        {
            List<Object> _nodeDatabaseNodes = new List<Object>();

            IDataReader _reader = null;
            // False until the first condition has been written; it decides whether the next
            // condition starts with "where " or "and ".
            bool _bWhereNecessary = false;

            PersistenceFacade.GetInstance.CallDepth++;

            DatabaseNode _databaseNode = entity as DatabaseNode;
            if (_databaseNode == null)
            {
                throw new Exception("Passed entity object is not of DatabaseNode type");
            }

            // For example, a template with NodeID 5 and NodeName x, with no filters, becomes
            // "select * from tbl_mast_nodes where node_id='5' and node_name='x' and
            // node_key=<Database value> and active=true ".
            String _sqlString = String.Format("select * from {0} ", m_tableName);

            if (_databaseNode.NodeID != null)
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                _sqlString += String.Format("node_id='{0}' ", _databaseNode.NodeID);
                _bWhereNecessary = true;
            }

            if (_databaseNode.NodeName != null && _databaseNode.NodeName != String.Empty)
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                // Single quotes in the name are doubled, so A'B becomes node_name='A''B'.
                _sqlString += String.Format("node_name='{0}' ", _databaseNode.NodeName.Replace("'", "''"));
                _bWhereNecessary = true;
            }

            if (_databaseNode.NodeName170 != null && _databaseNode.NodeName170 != String.Empty)
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                _sqlString += String.Format("node_name_170='{0}' ", _databaseNode.NodeName170.Replace("'", "''"));
                _bWhereNecessary = true;
            }
            if (_databaseNode.ParentID != null)
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                _sqlString += String.Format("node_parentid='{0}' ", _databaseNode.ParentID);
                _bWhereNecessary = true;
            }
            if (_databaseNode.NodeOrder != null)
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                _sqlString += String.Format("node_order='{0}' ", _databaseNode.NodeOrder);
                _bWhereNecessary = true;
            }
            // Only the m_guid field is used here; unlike the cache path, the Guid property is not
            // consulted when m_guid is empty.
            if (_databaseNode.m_guid != Guid.Empty)
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                _sqlString += String.Format("uid='{0}' ", _databaseNode.m_guid);
                _bWhereNecessary = true;
            }

            // A where clause always exists from here on, because the node type condition is added
            // unconditionally; the active and ID-list conditions below therefore always start with
            // "and ".
            if (!_bWhereNecessary)
            {
                _sqlString += String.Format("where ");
            }
            else
            {
                _sqlString += String.Format("and ");
            }
            _sqlString += String.Format("node_key={0} ", NodeBusinessLogic.TreeNodeTypes.Database.GetHashCode());
            _bWhereNecessary = true;

            if (_databaseNode.m_isActive != null)
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                // A set flag is written through bool's ToString, giving active=True or
                // active=False.
                _sqlString += String.Format("active={0} ", _databaseNode.m_isActive);
                _bWhereNecessary = true;
            }
            else
            {
                if (!_bWhereNecessary)
                {
                    _sqlString += String.Format("where ");
                }
                else
                {
                    _sqlString += String.Format("and ");
                }

                // With no active flag in the template, only active rows are returned.
                _sqlString += String.Format("active=true ");
                _bWhereNecessary = true;
            }

            //check atributes from filterObj1
            if (filterObj1 != null)
            {
                NodeIDListFilter _nodeIDListFilter = filterObj1 as NodeIDListFilter;
                if (_nodeIDListFilter != null)
                {
                    if (!_bWhereNecessary)
                    {
                        _sqlString += String.Format("where ");
                    }
                    else
                    {
                        _sqlString += String.Format("and ");
                    }

                    // Each ID is quoted and its quotes doubled, and null entries become empty
                    // strings; for the list "3","7" this appends node_id in ('3','7').
                    _sqlString += String.Format("node_id in ('{0}') ", String.Join("','", _nodeIDListFilter.p_NodeIDList.Select(nodeID => (nodeID ?? String.Empty).Replace("'", "''"))));
                    _bWhereNecessary = true;
                }
                else
                {
                    // should never reach here
                    throw new Exception("Passed filterObj1 object type does not correspond to one of filter object type.");
                }
            }

            //set ordering
            if (filterObj2 != null)
            {
                OrderFilter _orderFilter = filterObj2 as OrderFilter;
                if (_orderFilter != null)
                {
                    string _order;
                    // Maps the OrderBy value to column names; node_id_and_node_order gives "order
                    // by node_id, node_order" and unknown values fall back to node_id.
                    switch (_orderFilter.p_order_By)
                    {
                        case OrderBy.node_id:
                            _order = "node_id";
                            break;
                        case OrderBy.node_order:
                            _order = "node_order";
                            break;
                        case OrderBy.node_id_and_node_order:
                            _order = "node_id, node_order";
                            break;
                        default:
                            _order = "node_id";
                            break;
                    }
                    // The ORDER BY clause is appended last, after every condition, as SQL
                    // requires.
                    _sqlString += String.Format("order by {0} ", _order);
                }
                else
                {
                    // should never reach here
                    throw new Exception("Passed filterObj2 object type does not correspond to one of filter object type.");
                }
            }

            try
            {
                _reader = m_dataAccess.ExecuteReader(_sqlString, true);

                while (_reader.Read())
                {
                    // The template variable is reused for each row read, so from here on it holds
                    // the latest row and no longer the caller's template.
                    _databaseNode = new DatabaseNode();
                    _databaseNode.NodeID = Convert.ToInt32((_reader["node_id"]).ToString());
                    _databaseNode.NodeName = _reader["node_name"].ToString();
                    _databaseNode.NodeName170 = _reader["node_name_170"].ToString();
                    _databaseNode.ParentID = Convert.ToInt32((_reader["node_parentid"]).ToString());
                    _databaseNode.NodeOrder = Convert.ToInt32((_reader["node_order"]).ToString());
                    _databaseNode.m_guid = new Guid(_reader["uid"].ToString());
                    _databaseNode.m_isActive = Convert.ToBoolean(Convert.ToInt32(_reader["active"]));

                    _nodeDatabaseNodes.Add(_databaseNode);
                    // As in Get(), an existing cache entry is left untouched; only new guids are
                    // added.
                    if (!cacheList.ContainsKey(_databaseNode.m_guid.ToString()))
                    {
                        cacheList.Add(_databaseNode.m_guid.ToString(), new DatabaseNode(_databaseNode));
                    }

                }

                _reader.Close();

                //if within Lazyness boundaries get associated elements
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    // The lazy-loading check works as in Get(): it throws when the raised
                    // CallDepth is still below LazynessLevel.
                    throw new Exception("Get DatabaseNode with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception _ex)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + _ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + _ex);
            }          
            finally
            {
                // Releases the reader and restores CallDepth after a query or read failure.
                if (_reader != null) _reader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }

            return _nodeDatabaseNodes;
        }

        /// <summary>
        /// Obtains a DatabaseNode by a given Guid from storage. Returns null if not found.
        /// Adds the queried state to the cache.
        /// </summary>
        /// <param name="guid">Guid of the DatabaseNode to find.</param>
        /// <returns>DatabaseNode object of the given Guid.</returns>
        public override Object GetFromStorage(Guid guid)
        {
            // Returns the row whose uid equals the guid, or null when no row has it; more than one
            // match throws. A found node always replaces its cache entry.
            IDataReader _reader = null;
            DatabaseNode _databaseNode = null;
            // Counts rows read so that duplicates can be detected after the reader is closed.
            int _nof_entities = 0;

            PersistenceFacade.GetInstance.CallDepth++;

            // No node_key or active condition is added, so rows of any node type and inactive rows
            // are found as well.
            String _sqlString = String.Format("select * from {0} where uid='{1}';", m_tableName, guid);

            try
            {
                _reader = m_dataAccess.ExecuteReader(_sqlString, true);

                // When several rows match, each one overwrites the previous node, and the count
                // records how many there were.
                while (_reader.Read())
                {
                    _databaseNode = new DatabaseNode();
                    _databaseNode.NodeID = Convert.ToInt32((_reader["node_id"]).ToString());
                    _databaseNode.NodeName = _reader["node_name"].ToString();
                    _databaseNode.NodeName170 = _reader["node_name_170"].ToString();
                    _databaseNode.ParentID = Convert.ToInt32((_reader["node_parentid"]).ToString());
                    _databaseNode.NodeOrder = Convert.ToInt32((_reader["node_order"]).ToString());
                    _databaseNode.m_guid = new Guid(_reader["uid"].ToString());
                    _databaseNode.m_isActive = Convert.ToBoolean(Convert.ToInt32(_reader["active"]));
                    _nof_entities++;
                }

                _reader.Close();

                //if within Lazyness boundaries get associated elements
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get DatabaseNode with lazyness level >0 is not implemented.");
                }
            }
            catch (Exception _ex)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + _ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + _ex);
            }
            finally
            {
                if (_reader != null) _reader.Close();
                PersistenceFacade.GetInstance.CallDepth--;
            }

            // The uniqueness check runs after the finally block, so the reader is already closed
            // and CallDepth is already lowered when it throws.
            if (_nof_entities > 1)
            {
                Log.Instance.LogMsg(String.Format("Record with GUID {0} was not unique!", _databaseNode.m_guid), Log.Level.Error);
                throw new Exception(String.Format("Record with GUID {0} was not unique!", _databaseNode.m_guid));
            }

            // Unlike the bulk reads, a single lookup replaces any existing cache entry, so the
            // cache then reflects the freshly read row.
            if (_databaseNode != null)
            {
                if (cacheList.ContainsKey(_databaseNode.m_guid.ToString()))
                {
                    cacheList.Remove(_databaseNode.m_guid.ToString());
                }
                cacheList.Add(_databaseNode.m_guid.ToString(), new DatabaseNode(_databaseNode));
            }

            // Null when no row had the guid.
            return _databaseNode;
        }

        /// <summary>
        /// Saves a database node to the storage.
        /// </summary>
        /// <param name="obj">Node.</param>
        public override void Set(Object obj)
        {
            // Inserts a node with no guid, or one whose guid has no row yet, and otherwise updates
            // the existing row; in every case the node is marked active and its cache entry is set
            // from the node.
            DatabaseNode _databaseNode = obj as DatabaseNode;
            if (_databaseNode == null)
            {
                throw new Exception("Passed object is not of DatabaseNode type");
            }

            String _sqlString = null;

            // Saving always reactivates the node, both on the object and in the written row.
            _databaseNode.m_isActive = true;

            // An empty m_guid means the node was never stored: a fresh guid is created on the
            // object before the insert, so the caller's node keeps it.
            if (_databaseNode.m_guid == Guid.Empty)
            {
                _databaseNode.m_guid = Guid.NewGuid();

                try
                {
                    string _nodeName170 = null;
                    // NodeName170 may be null; its quotes are doubled only when it has a value.
                    if(_databaseNode.NodeName170 != null)
                    {
                        _nodeName170 = _databaseNode.NodeName170.Replace("'", "''");
                    }
                    // node_id is not listed, so the table's sequence default assigns it.
                    _sqlString = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";
                    _sqlString = String.Format(_sqlString, m_tableName, _databaseNode.NodeName.Replace("'", "''"), _nodeName170, _databaseNode.ParentID, _databaseNode.TreeNodeType.GetHashCode(), _databaseNode.NodeOrder, _databaseNode.m_guid, _databaseNode.m_isActive);
                    m_dataAccess.ExecuteNonQuery(_sqlString, true);
                    Log.Instance.LogMsg("DatabaseNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + _databaseNode.ToString(), Log.Level.Verbose);

                    // Reads the new row back by its guid to learn the node_id the sequence
                    // assigned, and copies it onto the caller's node.
                    NodeBase _resultNode = (DatabaseNode) Get(_databaseNode.m_guid);
                    _databaseNode.NodeID = _resultNode.NodeID;

                    // The cache entry is built from the caller's node, which now carries the
                    // stored node_id.
                    if (cacheList.ContainsKey(_resultNode.m_guid.ToString()))
                    {
                        cacheList[_resultNode.m_guid.ToString()] = new DatabaseNode(_databaseNode);
                    }
                    else
                    {
                        cacheList.Add(_resultNode.m_guid.ToString(), new DatabaseNode(_databaseNode));
                    }
                }
                catch (Exception _ex)
                {
                    // Any failure in the insert, read-back or cache step is rethrown with the SQL
                    // text and the original message.
                    throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
                }
            }

            else
            {
                // The Guid property is used when set, and m_guid only when that property is empty;
                // this guid decides between update and insert.
                Guid _guid = _databaseNode.Guid;
                if (_guid == Guid.Empty)
                {
                    _guid = _databaseNode.m_guid;
                }

                // A row with this guid means update, otherwise insert; the lookup also refreshes
                // the cache entry for that guid.
                if (GetFromStorage(_guid) as DatabaseNode != null)
                {
                    try
                    {
                        string _nodeName170 = null;
                        if (_databaseNode.NodeName170 != null)
                        {
                            _nodeName170 = _databaseNode.NodeName170.Replace("'", "''");
                        }
                        // The update matches rows by m_guid, and every column is overwritten from
                        // the node, including node_key and the active flag set above.
                        _sqlString = "update {0} set node_name='{1}', node_name_170='{2}', node_parentid='{3}', node_key='{4}', node_order='{5}', active={6} where uid='{7}';";
                        _sqlString = String.Format(_sqlString, m_tableName, _databaseNode.NodeName.Replace("'", "''"), _nodeName170, _databaseNode.ParentID, _databaseNode.TreeNodeType.GetHashCode(), _databaseNode.NodeOrder, _databaseNode.m_isActive, _databaseNode.m_guid);
                        m_dataAccess.ExecuteNonQuery(_sqlString, true);
                        Log.Instance.LogMsg("DatabaseNodeMapper - node updated to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + _databaseNode.ToString(), Log.Level.Verbose);

                        // Keeps the cache in step with the row that was just written.
                        if (cacheList.ContainsKey(_databaseNode.m_guid.ToString()))
                        {
                            cacheList[_databaseNode.m_guid.ToString()] = new DatabaseNode(_databaseNode);
                        }
                        else
                        {
                            cacheList.Add(_databaseNode.m_guid.ToString(), new DatabaseNode(_databaseNode));
                        }
                    }
                    catch (Exception _ex)
                    {
                        throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
                    }
                }
                else
                {
                    try
                    {
                        string _nodeName170 = null;
                        if (_databaseNode.NodeName170 != null)
                        {
                            _nodeName170 = _databaseNode.NodeName170.Replace("'", "''");
                        }
                        // The row is inserted under the guid chosen above, so an object whose guid
                        // was set elsewhere keeps that guid in storage.
                        _sqlString = "insert into {0} ( node_name, node_name_170, node_parentid, node_key, node_order, uid, active) values ('{1}','{2}',{3},{4},'{5}','{6}',{7});";
                        _sqlString = String.Format(_sqlString, m_tableName, _databaseNode.NodeName.Replace("'", "''"), _nodeName170, _databaseNode.ParentID, _databaseNode.TreeNodeType.GetHashCode(), _databaseNode.NodeOrder, _guid, _databaseNode.m_isActive);
                        m_dataAccess.ExecuteNonQuery(_sqlString, true);
                        Log.Instance.LogMsg("DatabaseNodeMapper - node inserted to DB " + m_dataAccess.p_Database.DbType.ToString() + " info " + _databaseNode.ToString(), Log.Level.Verbose);

                        // Reads the inserted row back by the same guid to pick up its
                        // sequence-assigned node_id.
                        NodeBase _resultNode = (DatabaseNode)Get(_guid);
                        _databaseNode.NodeID = _resultNode.NodeID;

                        if (cacheList.ContainsKey(_resultNode.m_guid.ToString()))
                        {
                            cacheList[_resultNode.m_guid.ToString()] = new DatabaseNode(_databaseNode);
                        }
                        else
                        {
                            cacheList.Add(_resultNode.m_guid.ToString(), new DatabaseNode(_databaseNode));
                        }
                    }
                    catch (Exception _ex)
                    {
                        throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
                    }
                }
            }

            int _call_depth = PersistenceFacade.GetInstance.CallDepth;
            int _lazyness_level = PersistenceFacade.GetInstance.LazynessLevel;
        }

        /// <summary>
        /// Removes a database node from the storage. The deletion is always forced to be permanent.
        /// </summary>
        /// <param name="obj">Node.</param>
        /// <param name="isRealDelete">Indicates whether the node should be set inactive or deleted from storage completely.</param>
        public override void Remove(Object obj, Boolean isRealDelete)
        {
            // Deletes the node's row by m_guid and drops its cache entry.
            DatabaseNode _databaseNode = obj as DatabaseNode;
            if (_databaseNode == null)
            {
                throw new Exception("Passed object is not of DatabaseNode type");
            }

            // The caller's flag is overwritten, so every call takes the permanent-delete branch
            // below and logs a warning first.
            isRealDelete = true;
            Log.Instance.LogMsg(String.Format("Force hard delete of DatabaseNode where uid = '{0}'", _databaseNode.m_guid), Log.Level.Warning);
            String _sqlString = null;

            if (isRealDelete)
            {
                try
                {
                    // Matches only by m_guid; a node with an empty m_guid removes no row that has
                    // a real uid.
                    _sqlString = String.Format("delete from {0} where uid = '{1}'", m_tableName, _databaseNode.m_guid);
                    m_dataAccess.ExecuteNonQuery(_sqlString, true);
                    // The cache entry is removed only after the delete statement has run without
                    // throwing.
                    if (cacheList.ContainsKey(_databaseNode.m_guid.ToString()))
                    {
                        cacheList.Remove(_databaseNode.m_guid.ToString());
                    }
                }

                catch (Exception _ex)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
                }
            }
            else
            {
                _databaseNode.m_isActive = false;
                try
                {
                    _sqlString = String.Format("update {0} set active={1} where uid='{2}'", m_tableName, _databaseNode.m_isActive, _databaseNode.m_guid);
                    m_dataAccess.ExecuteNonQuery(_sqlString, true);
                    if (cacheList.ContainsKey(_databaseNode.m_guid.ToString()))
                    {
                        cacheList.Remove(_databaseNode.m_guid.ToString());
                    }
                }

                catch (Exception _ex)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
                }
            }
        }

        /// <summary>
        /// Removes multiple database nodes from the storage. The deletion is always forced to be permanent.
        /// </summary>
        /// <param name="obj">Node.</param>
        /// <param name="objFilter">Filter object for multiple guids</param>
        /// <param name="isRealDelete">Indicates whether the node should be set inactive or deleted from storage completely.</param>
        public override void Remove(Object obj, Object objFilter, Boolean isRealDelete)
        {
            // With a GuidListFilter, deletes every listed uid; without one, falls back to deleting
            // the node's own row by its guid, and a node without a guid is rejected.
            DatabaseNode _databaseNode = obj as DatabaseNode;
            if (_databaseNode == null)
            {
                throw new Exception("Passed object is not of DatabaseNode type");
            }

            GuidListFilter _guidListFilter = null;

            // A filter of any other type is refused, so only a GuidListFilter can select several
            // rows.
            if (objFilter != null)
            {
                _guidListFilter = objFilter as GuidListFilter;
                if (_guidListFilter == null)
                {
                    // should never reach here
                    throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
                }
            }
            else if (_databaseNode.m_guid != Guid.Empty)
            {
                // With no filter, a node that has a guid is handled by the single-node overload,
                // which also forces a hard delete.
                Remove(obj, isRealDelete);
                return;
            }
            else
            {
                throw new Exception("Passed object has no Guid");
            }

            // As in the single-node overload, the caller's flag is overwritten and the
            // permanent-delete branch is always taken.
            isRealDelete = true;
            Log.Instance.LogMsg(String.Format("Force hard delete of DatabaseNode where uid in ('{0}')", String.Join("','", _guidListFilter.p_GuidList)), Log.Level.Warning);
            String _sqlString = null;

            if (isRealDelete)
            {
                try
                {
                    // Each guid is quoted and its quotes doubled, and null entries become empty
                    // strings; two guids a and b give uid in ('a','b').
                    _sqlString = String.Format("delete from {0} where uid in ('{1}')", m_tableName, String.Join("','", _guidListFilter.p_GuidList.Select(uid => (uid ?? String.Empty).Replace("'", "''"))));
                    m_dataAccess.ExecuteNonQuery(_sqlString, true);
                    // Cache keys are Guid.ToString() text, so an entry is removed only when the
                    // list holds the guid in that same text form.
                    for (int i = 0; i < _guidListFilter.p_GuidList.Length; i++)
                    {
                        if(cacheList.ContainsKey(_guidListFilter.p_GuidList[i]))
                        {
                            cacheList.Remove(_guidListFilter.p_GuidList[i]);
                        }
                    }                   
                }

                catch (Exception _ex)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
                }
            }
            else
            {
                try
                {
                    _sqlString = String.Format("update {0} set active={1} where uid in ('{2}')", m_tableName, false, String.Join("','", _guidListFilter.p_GuidList.Select(uid => (uid ?? String.Empty).Replace("'", "''"))));
                    m_dataAccess.ExecuteNonQuery(_sqlString, true);
                    for (int i = 0; i < _guidListFilter.p_GuidList.Length; i++)
                    {
                        if (cacheList.ContainsKey(_guidListFilter.p_GuidList[i]))
                        {
                            cacheList.Remove(_guidListFilter.p_GuidList[i]);
                        }
                    }
                }

                catch (Exception _ex)
                {
                    throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
                }
            }
        }

        #endregion

        #region administrative mehtods
        /// <summary>
        /// issues a new create statement for node.
        /// </summary>
        public override void RecreateTable()
        {
            // Dropping is best effort: a failure is only logged as a warning, so a fresh database
            // with nothing to drop still goes on to the create.
            try
            {
                DropTable();
            }
            catch (Exception _ex)
            {
                Log.Instance.LogMsg(_ex.Message, Log.Level.Warning);
            }

            // Create failures are logged as errors and passed to the caller, since the table is
            // then missing.
            try
            {
                CreateTable();
            }
            catch (Exception _ex)
            {
                Log.Instance.LogMsg(_ex.Message, Log.Level.Error);
                throw _ex;
            }
        }

        /// <summary>
        /// Creates the node table in used DBMS.
        /// </summary>
        public void CreateTable()
        {
            // Creates the node_id sequence first and then the table whose node_id default draws
            // from it; all statements run as one batch.
            String _sqlString = null;
            try
            {
                // The sequence starts at 1 and steps by 1 up to the 64-bit maximum, so the first
                // inserted node gets node_id 1.
                _sqlString = String.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);
                // node_id comes from nextval on the sequence, which is why the insert statements
                // in Set leave the column out.
                _sqlString += String.Format("CREATE TABLE {0} (  node_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                // node_name is required and limited to 50 characters, node_name_170 to 12, and
                // active defaults to true.
                _sqlString += String.Format("node_name character varying(50) NOT NULL,  node_name_170 character varying(12),  node_parentid integer,  node_key smallint NOT NULL,  node_order integer NOT NULL, uid uuid, active boolean DEFAULT true,  CONSTRAINT pk_mast_nodes PRIMARY KEY (node_id))WITH (OIDS=FALSE);ALTER TABLE tbl_mast_nodes OWNER TO postgres;");
                m_dataAccess.ExecuteNonQuery(_sqlString, true);
            }
            catch (Exception _ex)
            {
                throw new Exception(String.Format("Exception during query {0}: {1}", _sqlString, _ex.Message));
            }
        }

        /// <summary>
        /// Removes the node table from used DBMS.
        /// </summary>
        public void DropTable()
        {
            // Drops the table before the sequence, because the table's node_id default depends on
            // the sequence and PostgreSQL refuses to drop a sequence that a column still uses. IF
            // EXISTS lets both steps run even when nothing exists yet.
            String _sqlString = null;
            try
            {
                _sqlString = String.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                _sqlString += String.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(_sqlString, true);
            }
            catch (Exception _ex)
            {
                throw new Exception(String.Format("Exception during remove of table {0}: {1}", _sqlString, _ex.Message));
            }
        }
        #endregion

        #region accessors

        /// <summary>
        /// Get the className attribute.
        /// </summary>
        public static String className
        {
            // Static, so it can be read without creating a mapper and its database connection.
            get { return m_className; }
        }
        #endregion
    }
}
