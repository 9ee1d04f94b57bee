/*
 * Maps navigation point records between rows of a PostgreSQL table and NaviPoint objects, and
 * keeps an in-memory cache of them keyed by GUID string. Get() loads every active row, fills the
 * cache and sets m_data_sync. After that, the filtered Get overloads answer from the cache with
 * LINQ; before it, they fall through to GetFromStorage, which builds a WHERE clause from the
 * entity's set properties. Set inserts or updates a row depending on whether the object already
 * has a GUID, and Remove either deletes the row or marks it inactive, dropping the cache entry in
 * both cases. Storage reads raise the shared PersistenceFacade call depth while they run, and
 * RecreateTable drops and rebuilds the table together with the sequence that numbers its rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Mapper class
    /// </summary>
    class NaviPointMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Created in the constructor; every query and command in this mapper is sent through its
        /// ExecuteReader or ExecuteNonQuery as SQL text built here.
        /// </summary>
        UltraWave_Suite.Database.DataAccess m_dataAccess;

        #region Attributes

        /// <summary>
        /// Static, so the entity name can be read without creating a mapper; it returns m_className
        /// below.
        /// </summary>
        static public string className
        {
            get { return m_className; }
        }

        private static string m_className = "NaviPoint";

        /// <summary>
        /// Table name substituted into every SQL statement of this mapper.
        /// </summary>
        private string m_tableName = "tbl_mast_navigationpoints";

        /// <summary>
        /// Sequence that supplies point_id values; it is created in CreateTable and dropped in
        /// DropTable.
        /// </summary>
        private string m_sequenceName = "seq_navipoints";

        #endregion

        /// <summary>
        /// The connection helper is created eagerly, so construction fails rather than yielding a
        /// mapper without one; the failure is logged and rethrown with the original exception kept
        /// as inner exception.
        /// </summary>
        public NaviPointMapper() : base()
        {
            try
            {
                m_dataAccess = new Database.DataAccess();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", ex);
            }
        }

        /// <summary>
        /// Returns all active rows as NaviPoint objects and adds each one whose GUID is not yet
        /// cached. Entries already in the cache are left untouched, so this does not refresh them.
        /// </summary>
        public override List<object> Get()
        {
            List<object> lRet = new List<object>();

            IDataReader reader = null;
            NaviPoint newCacheItem = null;

            // increase call depth
            PersistenceFacade.GetInstance.CallDepth += 1;

            // Rows marked inactive by Remove stay in the table but never reach the cache through
            // this method.
            string instruction = string.Format("select * from {0} where active=true;", m_tableName);

            try
            {
                reader = m_dataAccess.ExecuteReader(instruction, true);

                while (reader.Read())
                {
                    newCacheItem = new NaviPoint();
                    /************************************/
                    // assign members of newCacheItem
                    newCacheItem.NaviPointID = Convert.ToInt32(reader["point_id"].ToString());
                    newCacheItem.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    newCacheItem.LinkedNodeID = Convert.ToInt32(reader["link_node_id"].ToString());
                    newCacheItem.Location = new System.Drawing.Point(Convert.ToInt32(reader["point_x"].ToString()), Convert.ToInt32(reader["point_y"].ToString()));
                    // uid is parsed from its text form; a row whose uid cannot be parsed makes the
                    // Guid constructor throw, and the catch below wraps that error.
                    newCacheItem.m_guid = new Guid(reader["uid"].ToString());
                    // The column value is turned into an integer first and then into bool, so any
                    // nonzero value reads as true.
                    newCacheItem.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));
                    /************************************/
                    // add dataset to lRet
                    lRet.Add(newCacheItem);

                    // Add item to cache, if not already in cache
                    if (!cacheList.ContainsKey(newCacheItem.m_guid.ToString()))
                    {
                        /************************************/
                        cacheList.Add(newCacheItem.m_guid.ToString(),    // unique key for cacheList
                                        new NaviPoint(newCacheItem));     // our new cache item
                    }
                }

                // NOTE: You should never open more than one DataReader on a single connection.
                reader.Close();

                // Marks the cache as filled, so the filtered Get overloads serve later queries
                // from memory instead of the database.
                m_data_sync = true;

                // CallDepth was already raised by one above, so this throws whenever the facade's
                // LazynessLevel exceeds the current depth (for example depth 1 with level 2);
                // m_data_sync is already set by then, and the catch below rewraps the exception.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get Navigation Points with lazyness level >0 is not implemented.");
                }

            }
            catch (Exception exc)
            {
                // Failures are logged and rethrown with the original exception text embedded in
                // the message rather than kept as an inner exception.
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + exc, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + exc);
            }
            finally
            {
                // Closed here too, so the reader does not stay open when an exception left the try
                // block before its own Close.
                if (reader != null)
                {
                    // NOTE: You should never open more than one DataReader on a single connection.
                    reader.Close();
                }
                // Lowered in finally, so the shared depth returns to its earlier value even when
                // the read failed.
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }
            return lRet;
        }

        /// <summary>
        /// Same as passing no filter object.
        /// </summary>
        public override List<object> Get(object entity)
        {
            return Get(entity, null);
        }

        /// <summary>
        /// Only the unfiltered case is supported; any non-null filterObj throws.
        /// </summary>
        public override System.Collections.Generic.List<object> Get(object entity, object filterObj)
        {
            if (filterObj == null)
            {
                return Get(entity, null, null);
            }

            throw new NotImplementedException("Get based on filter objects not implemented.");
        }

        /// <summary>
        /// A null entity means no criteria, while a non-null entity must be a NaviPoint, and its
        /// set properties act as equality filters combined with AND. The method answers from the
        /// cache once m_data_sync is set; otherwise it queries the database through GetFromStorage
        /// with the same arguments.
        /// </summary>
        public override System.Collections.Generic.List<object> Get(object entity, object filterObj1, object filterObj2)
        {
            NaviPoint columns = null;

            if (entity != null)
            {
                columns = entity as NaviPoint;

                if (columns == null)
                {
                    throw new Exception("Passed entity object is not of NaviPoint type");
                }
            }

            if (filterObj1 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }

            if (filterObj2 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }

            // Each block below narrows searchRange further. The LINQ queries are deferred and run
            // only in the foreach, where all chosen conditions apply together.
            if (m_data_sync)
            {
                // set the search range for following LINQ statements. Initial the whole cacheList (.Values)
                IEnumerable<object> searchRange = from myCacheItem in cacheList.Values
                                                  select myCacheItem;

                // Criteria left unset are skipped: an empty GUID, null IDs, an empty Location and
                // a null m_isActive match everything. Point.IsEmpty is true only for (0,0), so
                // that location cannot be searched for, while (0,5) filters on X=0 and Y=5.
                if (columns != null)
                {
                    // filter by guid
                    if (columns.m_guid != Guid.Empty)
                    {
                        searchRange = from myCacheItem in searchRange
                                      where (myCacheItem as NaviPoint).m_guid == columns.m_guid
                                      select myCacheItem;
                    }

                    // filter by navipointid
                    if (columns.NaviPointID.HasValue)
                    {
                        searchRange = from myCacheItem in searchRange
                                      where (myCacheItem as NaviPoint).NaviPointID == columns.NaviPointID
                                      select myCacheItem;
                    }

                    // filter by nodeid
                    if (columns.NodeID.HasValue)
                    {
                        searchRange = from myCacheItem in searchRange
                                      where (myCacheItem as NaviPoint).NodeID == columns.NodeID
                                      select myCacheItem;
                    }

                    // filter by linkednodeid
                    if (columns.LinkedNodeID.HasValue)
                    {
                        searchRange = from myCacheItem in searchRange
                                      where (myCacheItem as NaviPoint).LinkedNodeID == columns.LinkedNodeID
                                      select myCacheItem;
                    }

                    // filter by location
                    if (!columns.Location.IsEmpty)
                    {
                        // Filter by X 
                        searchRange = from myCacheItem in searchRange
                                      where (myCacheItem as NaviPoint).Location.X == columns.Location.X
                                      && (myCacheItem as NaviPoint).Location.Y == columns.Location.Y
                                      select myCacheItem;

                    }

                    // Filter by isActive property
                    if (columns.m_isActive.HasValue)
                    {
                        // No active=true default applies here, unlike in GetFromStorage, so with
                        // m_isActive unset any inactive items present in the cache are returned as
                        // well.
                        searchRange = from myCacheItem in searchRange
                                      where (myCacheItem as NaviPoint).m_isActive == columns.m_isActive
                                      select myCacheItem;

                    }
                }

                List<object> retList = new List<object>();
                // Results are new NaviPoint objects constructed from the cache entries, not the
                // cached instances; when nothing matches, an empty list is returned.
                foreach (NaviPoint currCacheItem in searchRange)
                {
                    retList.Add(new NaviPoint(currCacheItem));
                }

                return retList;
            }

            // Reached whenever m_data_sync is false, for example before Get() has filled the
            // cache.
            return GetFromStorage(entity, filterObj1, filterObj2);
        }

        /// <summary>
        /// Builds a SELECT from the entity's set properties, runs it, returns every matching row
        /// and caches the rows whose GUID is not yet cached. Unless the entity sets m_isActive,
        /// only active rows are read; with a null entity, all active rows are read.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2)
        {
            List<object> lRet = new List<object>();

            IDataReader reader = null;
            // Records whether the WHERE keyword has been written, so the first condition gets
            // 'where' and each later one 'and'. For example, NodeID 3 and LinkedNodeID 7 with
            // m_isActive unset give: select * from tbl_mast_navigationpoints where node_id='3' and
            // link_node_id='7' and active=true.
            bool hasWhere = false;
            // increase call depth
            PersistenceFacade.GetInstance.CallDepth += 1;
            NaviPoint columns = null;
            if (entity != null)
            {
                columns = entity as NaviPoint;

                if (columns == null)
                {
                    throw new Exception("Passed entity object is not of NaviPoint type");
                }
            }

            if (filterObj1 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }

            if (filterObj2 != null)
            {
                throw new NotImplementedException("Get based on filter objects not implemented.");
            }

            string instruction = string.Format("select * from {0} ", m_tableName);

            if (columns != null)
            {
                // Filter by navipointid property
                if (columns.NaviPointID.HasValue)
                {
                    if (!hasWhere)
                    {
                        instruction += string.Format("where ");
                    }
                    else
                    {
                        instruction += string.Format("and ");
                    }
                    // Integer IDs are written as quoted literals, which PostgreSQL casts to the
                    // integer column type.
                    instruction += string.Format("point_id='{0}' ", columns.NaviPointID);
                    hasWhere = true;
                }

                // Filter by nodeid property
                if (columns.NodeID.HasValue)
                {
                    if (!hasWhere)
                    {
                        instruction += string.Format("where ");
                    }
                    else
                    {
                        instruction += string.Format("and ");
                    }
                    instruction += string.Format("node_id='{0}' ", columns.NodeID);
                    hasWhere = true;
                }

                // Filter by linkednode property
                if (columns.LinkedNodeID.HasValue)
                {
                    if (!hasWhere)
                    {
                        instruction += string.Format("where ");
                    }
                    else
                    {
                        instruction += string.Format("and ");
                    }
                    instruction += string.Format("link_node_id='{0}' ", columns.LinkedNodeID);
                    hasWhere = true;
                }

                // Filter by location property
                if (!columns.Location.IsEmpty)
                {
                    // Filter by X
                    if (!hasWhere)
                    {
                        instruction += string.Format("where ");
                    }
                    else
                    {
                        instruction += string.Format("and ");
                    }
                    // A location of (0,0) adds no condition, because Point.IsEmpty is true only
                    // when both coordinates are zero; any other point adds both a point_x and a
                    // point_y condition.
                    instruction += string.Format("point_x='{0}' ", columns.Location.X);
                    hasWhere = true;

                    // Filter by Y
                    if (!columns.Location.IsEmpty)
                    {
                        if (!hasWhere)
                        {
                            instruction += string.Format("where ");
                        }
                        else
                        {
                            instruction += string.Format("and ");
                        }
                        instruction += string.Format("point_y='{0}' ", columns.Location.Y);
                        hasWhere = true;
                    }
                }

                // Filter by guid property
                if (columns.m_guid != Guid.Empty)
                {
                    if (!hasWhere)
                    {
                        instruction += string.Format("where ");
                    }
                    else
                    {
                        instruction += string.Format("and ");
                    }
                    instruction += string.Format("uid='{0}' ", columns.m_guid);
                    hasWhere = true;
                }

                // Filter by isActive property
                if (columns.m_isActive != null)
                {
                    if (!hasWhere)
                    {
                        instruction += string.Format("where ");
                    }
                    else
                    {
                        instruction += string.Format("and ");
                    }
                    // The nullable bool is formatted as True or False, both of which PostgreSQL
                    // accepts as boolean literals.
                    instruction += string.Format("active={0} ", columns.m_isActive);
                    hasWhere = true;
                }
                else
                {
                    // With m_isActive unset, the query is limited to active rows, matching what
                    // Get() loads.
                    if (!hasWhere)
                    {
                        instruction += string.Format("where ");
                    }
                    else
                    {
                        instruction += string.Format("and ");
                    }
                    instruction += string.Format("active=true ");
                    hasWhere = true;
                }
            }
            else
            {
                // No entity was passed, so the query reads every active row.
                if (!hasWhere)
                {
                    instruction += string.Format("where ");
                }
                else
                {
                    instruction += string.Format("and ");
                }
                instruction += string.Format("active=true ");
                hasWhere = true;
            }

            try
            {
                reader = m_dataAccess.ExecuteReader(instruction, true);

                while (reader.Read())
                {
                    // columns is reused for each row read; the entity passed in is no longer
                    // needed once the query text is built.
                    columns = new NaviPoint();
                    /************************************/
                    // assign members of columns
                    columns.NaviPointID = Convert.ToInt32(reader["point_id"].ToString());
                    columns.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    columns.LinkedNodeID = Convert.ToInt32(reader["link_node_id"].ToString());
                    columns.Location = new System.Drawing.Point(Convert.ToInt32(reader["point_x"].ToString()), Convert.ToInt32(reader["point_y"].ToString()));
                    columns.m_guid = new Guid(reader["uid"].ToString());
                    columns.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));
                    /************************************/
                    // add dataset to lRet
                    lRet.Add(columns);

                    // Add item to cache, if not already in cache
                    if (!cacheList.ContainsKey(columns.m_guid.ToString()))
                    {
                        /************************************/
                        cacheList.Add(columns.m_guid.ToString(),    // unique key for cacheList
                                        new NaviPoint(columns));     // our new cache item
                    }
                }

                // NOTE: You should never open more than one DataReader on a single connection.
                reader.Close();

                // Same depth check as in Get(): it throws when LazynessLevel exceeds the raised
                // CallDepth, and the catch below rewraps it.
                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NaviPoint with lazyness level >0 is not implemented.");
                }

            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + exc, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + exc);
            }
            finally
            {
                if (reader != null)
                {
                    // NOTE: You should never open more than one DataReader on a single connection.
                    reader.Close();
                }
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            return lRet;
        }

        /// <summary>
        /// Reads the row with the given uid whatever its active flag, and returns it as a
        /// NaviPoint, or null when no row matches. A found row is also added to the cache.
        /// </summary>
        public override object GetFromStorage(Guid guid)
        {
            IDataReader reader = null;

            NaviPoint columns = null;

            // Rows are counted so that a uid matched by more than one row can be reported after
            // the reader is closed.
            int columnCount = 0;

            // increase call depth
            PersistenceFacade.GetInstance.CallDepth += 1;

            string instruction = string.Format("select * from {0} where uid='{1}';", m_tableName, guid);

            try
            {
                reader = m_dataAccess.ExecuteReader(instruction, true);

                // When several rows match, each overwrites columns, so the duplicate error below
                // names the GUID of the last row read.
                while (reader.Read())
                {
                    columns = new NaviPoint();
                    /************************************/
                    // assign members of columns
                    columns.NaviPointID = Convert.ToInt32(reader["point_id"].ToString());
                    columns.NodeID = Convert.ToInt32(reader["node_id"].ToString());
                    columns.LinkedNodeID = Convert.ToInt32(reader["link_node_id"].ToString());
                    columns.Location = new System.Drawing.Point(Convert.ToInt32(reader["point_x"].ToString()), Convert.ToInt32(reader["point_y"].ToString()));
                    columns.m_guid = new Guid(reader["uid"].ToString());
                    columns.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));
                    /************************************/
                    columnCount++;
                }

                // NOTE: You should never open more than one DataReader on a single connection.
                reader.Close();

                if (PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel)
                {
                    throw new Exception("Get NaviPoint with lazyness level >0 is not implemented.");
                }

            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + exc, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + exc);
            }
            finally
            {
                if (reader != null)
                {
                    // NOTE: You should never open more than one DataReader on a single connection.
                    reader.Close();
                }
                PersistenceFacade.GetInstance.CallDepth -= 1;
            }

            // Checked after the finally block, so the reader is closed and the call depth restored
            // before this throws.
            if (columnCount > 1)
            {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", columns.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", columns.m_guid));
            }
            // Reached only with exactly one matching row; the cache receives its own NaviPoint
            // built from the result, not the returned object.
            if (columns != null)
            {
                cacheList.Add(columns.m_guid.ToString(),    // unique key for cacheList
                                new NaviPoint(columns));     // our new cache item
            }

            return columns;
        }

        /// <summary>
        /// Writes a NaviPoint to the table and refreshes its cache entry. An empty GUID means the
        /// object has never been stored, so a new GUID is assigned and a row inserted; otherwise
        /// the row with that uid is updated.
        /// </summary>
        public override void Set(object obj)
        {
            NaviPoint columns = obj as NaviPoint;

            if (columns == null)
            {
                throw new Exception("Passed object is not of NaviPoint type");
            }

            string instruction = null;
            // Saving always marks the item active, so calling Set on an item that Remove
            // soft-deleted also reactivates it.
            columns.m_isActive = true;
            // if cache item is not created yet, insert it to storage
            if (columns.m_guid == Guid.Empty)
            {
                columns.m_guid = Guid.NewGuid();
                // Insert data
                try
                {
                    // point_id is left out, so the column default takes the next sequence value.
                    // The unique constraint on node_id and link_node_id makes a second insert for
                    // the same node pair fail.
                    instruction = "insert into {0} ( node_id, link_node_id, point_x, point_y, uid, active) values ('{1}','{2}','{3}','{4}','{5}',{6});";
                    instruction = string.Format(instruction, m_tableName, columns.NodeID, columns.LinkedNodeID, columns.Location.X, columns.Location.Y, columns.m_guid, columns.m_isActive);

                    try
                    {
                        m_dataAccess.ExecuteNonQuery(instruction, true);
                    }
                    catch
                    {
                        // Nothing was stored, so the object stays new and a later Set inserts again.
                        columns.m_guid = Guid.Empty;
                        throw;
                    }

                    // The generated point_id is known only to the database, so the new row is read
                    // back by its GUID and the id is copied onto the caller's object.
                    NaviPoint newcolumns= (NaviPoint)Get(columns.m_guid);
                    columns.NaviPointID = newcolumns.NaviPointID;
                    /*****************************************/
                    // update cache with new or updated cache item
                    // Add item to cache, if not already in cache
                    if (cacheList.ContainsKey(newcolumns.m_guid.ToString()))
                    {
                        // The cache receives the row as read back, replacing any entry under the
                        // same key.
                        cacheList[newcolumns.m_guid.ToString()] = new NaviPoint(newcolumns);     // our new cache item
                    }
                    else
                    {
                        /************************************/
                        cacheList.Add(newcolumns.m_guid.ToString(),    // unique key for cacheList
                                        new NaviPoint(newcolumns));     // our new cache item
                    }
                    /*****************************************/
                }
                catch (Exception exc)
                {
                    // Insert failures are rethrown with the SQL text and message; the original
                    // exception is not kept as inner exception.
                    throw new Exception(string.Format("Exception during query {0}: {1}", instruction, exc.Message));
                }
            }
            // update cache item
            else
            {
                // Update data
                try
                {
                    // point_id is not written; the row keeps its sequence-assigned id and is
                    // located by uid.
                    instruction = "update {0} set node_id='{1}', link_node_id='{2}',point_x='{3}',point_y='{4}',active={5} where uid='{6}';";
                    instruction = string.Format(instruction, m_tableName, columns.NodeID, columns.LinkedNodeID, columns.Location.X, columns.Location.Y, columns.m_isActive, columns.m_guid);

                    m_dataAccess.ExecuteNonQuery(instruction, true);

                    /*****************************************/
                    // update cache with new or updated cache item
                    // Add item to cache, if not already in cache
                    if (cacheList.ContainsKey(columns.m_guid.ToString()))
                    {
                        // Runs only after the update statement returned without an exception; the
                        // entry becomes a new NaviPoint built from the object just written.
                        cacheList[columns.m_guid.ToString()] = new NaviPoint(columns);     // our new cache item
                    }
                    else
                    {
                        /************************************/
                        cacheList.Add(columns.m_guid.ToString(),    // unique key for cacheList
                                        new NaviPoint(columns));     // our new cache item
                    }
                    /*****************************************/
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", instruction, exc.Message));
                }
            }
        }

        /// <summary>
        /// Checks the type and delegates to the filter overload with no filter.
        /// </summary>
        public override void Remove(object obj, bool isRealDelete)
        {
            if (!(obj is NaviPoint))
            {
                throw new Exception("Passed object is not of NaviPoint type");
            }

            Remove(obj, null, isRealDelete);
        }

        /// <summary>
        /// isRealDelete chooses between deleting the row and setting its active flag to false. In
        /// both cases the entry leaves the cache, so a soft-deleted item is seen again only through
        /// a storage query that reads inactive rows, such as GetFromStorage by GUID.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete)
        {
            NaviPoint columns = obj as NaviPoint;

            if (columns == null)
            {
                throw new Exception("Passed object is not of NaviPoint type");
            }
            if (objFilter != null)
            {
                throw new NotImplementedException("Remove based on filter objects not implemented.");
            }


            string instruction = null;
            // remove row from storage
            if (isRealDelete)
            {
                // Delete data
                try
                {
                    instruction = string.Format("delete from {0} where uid ='{1}'", m_tableName, columns.m_guid);
                    // The cache entry is removed only after the statement succeeded; when the
                    // statement throws, the catch rewraps the error and the cache keeps the item.
                    m_dataAccess.ExecuteNonQuery(instruction, true);

                    // Remove item from cache, if available

                    if (cacheList.ContainsKey(columns.m_guid.ToString()))
                    {
                        cacheList.Remove(columns.m_guid.ToString());
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", instruction, exc.Message));
                }

            }
            // set isActive property to false.
            else
            {
                // Disable data (Mark Delete)
                try
                {
                    // false is formatted as False, which PostgreSQL accepts; the row stays in the
                    // table but is left out by the active=true default of later reads.
                    instruction = string.Format("update {0} set active={1} where uid='{2}'", m_tableName, false, columns.m_guid);
                    m_dataAccess.ExecuteNonQuery(instruction, true);

                    // Remove item from cache, if available
                    if (cacheList.ContainsKey(columns.m_guid.ToString()))
                    {
                        cacheList.Remove(columns.m_guid.ToString());
                    }
                }
                catch (Exception exc)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", instruction, exc.Message));
                }
            }
        }

        /// <summary>
        /// Drops the table and sequence, then creates them again. A failed drop is only logged as a
        /// warning, so recreation still goes ahead when nothing existed yet; a failed create is
        /// logged as an error and rethrown.
        /// </summary>
        public override void RecreateTable()
        {
            try
            {
                DropTable();
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Warning);
            }
            try
            {
                CreateTable();
            }
            catch (Exception exc)
            {
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
                throw exc;
            }
        }

        /// <summary>
        /// The sequence is created first, because the point_id column default calls nextval on it.
        /// Both foreign keys reference tbl_mast_nodes with ON DELETE CASCADE, so that table must
        /// already exist, and deleting a node removes every navigation point that uses it as header
        /// or linked node.
        /// </summary>
        public void CreateTable()
        {
            string instruction = null;
            try
            {
                // Sequence values start at 1 and rise by one, up to the largest 64-bit integer.
                instruction = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE {0} OWNER TO postgres;", m_sequenceName);
                instruction += string.Format("CREATE TABLE {0} (  point_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName);
                instruction += string.Format("node_id integer NOT NULL,link_node_id integer NOT NULL, point_x integer NOT NULL, point_y integer NOT NULL, uid uuid, active boolean DEFAULT true, CONSTRAINT pk_navipoints PRIMARY KEY (point_id), CONSTRAINT fk_headernodeid FOREIGN KEY (node_id) REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE ON UPDATE NO ACTION ON DELETE CASCADE, CONSTRAINT fk_linknodeid FOREIGN KEY (link_node_id) REFERENCES tbl_mast_nodes (node_id) MATCH SIMPLE ON UPDATE NO ACTION ON DELETE CASCADE, CONSTRAINT uq_navipoints UNIQUE (node_id, link_node_id)) WITH (OIDS=FALSE);ALTER TABLE {0} OWNER TO postgres;", m_tableName);
                m_dataAccess.ExecuteNonQuery(instruction, true);
            }
            catch (Exception exc)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", instruction, exc.Message));
            }
        }

        /// <summary>
        /// The table goes first, because its point_id default depends on the sequence and
        /// PostgreSQL refuses to drop a sequence that a column default still uses. IF EXISTS lets
        /// this run on a database where either object is missing.
        /// </summary>
        public void DropTable()
        {
            string instruction = null;
            try
            {
                instruction = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                instruction += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);
                m_dataAccess.ExecuteNonQuery(instruction, true);
            }
            catch (Exception exc)
            {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", instruction, exc.Message));
            }
        }
    }
}
