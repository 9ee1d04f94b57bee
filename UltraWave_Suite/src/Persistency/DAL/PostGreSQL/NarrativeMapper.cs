/*
 * Maps Narrative objects to rows of a PostgreSQL table by building SQL text and running it through
 * DataAccess, and keeps copies of the loaded objects in the inherited cacheList, keyed by the
 * guid's string form. The parameterless Get loads every active row, fills the cache and sets
 * m_data_sync; from then on, the filtered Get answers from the cache instead of the database. Set
 * inserts a new row or updates an existing one, and Remove deletes the row or marks it inactive;
 * both keep the cache in step. The read paths raise PersistenceFacade's CallDepth on entry and
 * lower it in a finally block, so nesting is counted even when a read fails. CreateTable,
 * DropTable and RecreateTable manage the table and the id sequence behind it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UltraWave_Suite.Database;
using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Persistency.DAL.PostGreSQL {
    internal class NarrativeMapper : PersistenceLayerMapper {
        private DataAccess m_dataAccess;
        /// <summary>
        /// The sequence supplies nar_id values through the column default set in CreateTable, so
        /// inserts never write nar_id themselves.
        /// </summary>
        private string m_sequenceName = "seq_narav_id";
        private string m_tableName = "tbl_mast_event_narratives";

        /// <summary>
        /// A failure to build DataAccess is logged and rethrown wrapped, so no mapper exists
        /// without a data access object.
        /// </summary>
        public NarrativeMapper() {
            try {
                m_dataAccess = new DataAccess();
            }
            catch(Exception Ex) {
                Log.Instance.LogMsg("Fail to connect PostGreSQL database.", Log.Level.Error);
                throw new Exception("Can not connect to specified PostGreSQL Database.", Ex);
            }
        }

        /// <summary>
        /// Loads all active rows into new Narrative objects and returns them. It also adds a copy
        /// of each one to the cache unless its guid is already there, so cached entries are not
        /// overwritten by this load.
        /// </summary>
        public override List<object> Get() {
            List<object> entity_list = new List<object>();
            IDataReader reader = null;
            Narrative entity = null;
            PersistenceFacade.GetInstance.CallDepth++;
            String lSql = String.Format("select * from {0} where active=true;", m_tableName);
            try {
                reader = m_dataAccess.ExecuteReader(lSql, true);
                while(reader.Read()) {
                    entity = new Narrative();
                    // The id is read through its string form, and active is read as an integer,
                    // where nonzero means true.
                    entity.m_id = Convert.ToInt32(reader["nar_id"].ToString());
                    entity.m_message = reader["nar_message"].ToString();
                    entity.m_guid = new Guid(reader["uid"].ToString());
                    entity.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    entity_list.Add(entity);

                    if(!cacheList.ContainsKey(entity.m_guid.ToString())) {
                        cacheList.Add(entity.m_guid.ToString(), new Narrative(entity));
                    }
                }

                reader.Close();
                // Only this method marks the cache as synced, which switches the three-argument
                // Get to in-memory searches.
                m_data_sync = true;

                // CallDepth has already been raised by this call; for example, a depth of 0
                // becomes 1, and with a LazynessLevel of 2 the check 1 < 2 throws. The throw is
                // caught below and rewrapped with the GetFromStorage message.
                if(PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel) {
                    throw new Exception("Get Narrative with lazyness level >0 is not implemented.");
                }

            }
            catch(Exception Ex) {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + Ex, Log.Level.Error);
                // The wrapper carries the text of the original exception but not the exception
                // object itself.
                throw new Exception("Error during execution of GetFromStorage: " + Ex);
            }
            finally {
                if(reader != null)
                    reader.Close();

                PersistenceFacade.GetInstance.CallDepth--;
            }

            return entity_list;

        }

        public override List<object> Get(object entity) {
            return Get(entity, null);
        }

        /// <summary>
        /// A non-null filter is refused; a null one passes on to the three-argument overload with
        /// both filters null.
        /// </summary>
        public override List<object> Get(object entity, object filterObj) {
            if(filterObj == null)
                return Get(entity, null, null);
            else
                throw new NotImplementedException("Get based on filter objects not implemented.");
        }

        /// <summary>
        /// Any non-null field of the probe entity acts as an equality filter, and a null entity
        /// matches everything. The data comes from the cache once Get() has run, and from the
        /// database before that.
        /// </summary>
        public override List<object> Get(object entity, object filterObj1, object filterObj2) {
            Narrative nr = null;

            #region check param type
            if(entity != null) {
                nr = entity as Narrative;
                if(nr == null)
                    throw new Exception("Passed entity object is not of Narrative type");
            }

            if(filterObj1 != null)
                throw new NotImplementedException("Get based on filter objects not implemented.");

            if(filterObj2 != null)
                throw new NotImplementedException("Get based on filter objects not implemented.");
            #endregion

            // This path never reads the database, so rows changed by other writers after the sync
            // are not seen.
            if(m_data_sync) {
                //perform a On memory Search

                var querry = from myCacheItem in cacheList.Values
                             select myCacheItem;

                if(nr != null) {
                    if(nr.m_guid != Guid.Empty)
                        querry = from myCacheItem in querry
                                 where ((Narrative)myCacheItem).m_guid == nr.m_guid
                                 select myCacheItem;

                    if(nr.m_id != null)
                        querry = from myCacheItem in querry
                                 where ((Narrative)myCacheItem).m_id == nr.m_id
                                 select myCacheItem;

                    if(nr.m_message != null && nr.m_message != string.Empty)
                        querry = from myCacheItem in querry
                                 where ((Narrative)myCacheItem).m_message == nr.m_message
                                 select myCacheItem;

                    // When m_isActive is null, no active filter is applied here, whereas
                    // GetFromStorage then adds active=true; results can differ between the two
                    // paths.
                    if(nr.m_isActive != null)
                        querry = from myCacheItem in querry
                                 where ((Narrative)myCacheItem).m_isActive == nr.m_isActive
                                 select myCacheItem;
                }

                List<object> entity_list = new List<object>();

                // Copies are returned so that callers who change them do not alter the cached
                // objects.
                foreach(Narrative myFoundEntity in querry) {
                    entity_list.Add(new Narrative(myFoundEntity));
                }

                return entity_list;

            }

            return GetFromStorage(entity, filterObj1, filterObj2);

        }

        /// <summary>
        /// Builds a WHERE clause from the probe's fields, runs it, and caches any rows not already
        /// cached. Unlike Get(), it leaves m_data_sync unchanged.
        /// </summary>
        public List<object> GetFromStorage(object entity, object filterObj1, object filterObj2) {
            List<object> entity_list = new List<object>();
            IDataReader reader = null;
            Narrative nr = null;

            // This flag decides whether each condition starts the clause with "where" or is joined
            // with "and". Example: id 5, message "it's", empty guid and a null active flag give
            // "where nar_id='5' and nar_message='it''s' and active=true ".
            bool firstConditionSet = false;

            PersistenceFacade.GetInstance.CallDepth++;

            #region check param type
            if(entity != null) {
                nr = entity as Narrative;
                if(nr == null)
                    throw new Exception("Passed entity object is not of Narrative type");
            }

            if(filterObj1 != null)
                throw new NotImplementedException("Get based on filter objects not implemented.");

            if(filterObj2 != null)
                throw new NotImplementedException("Get based on filter objects not implemented.");
            #endregion

            String lSql = String.Format("select * from {0} ", m_tableName);
            #region build query
            if(nr != null) {
                if(nr.m_id != null) {
                    if(!firstConditionSet) {
                        lSql += String.Format("where ");
                    }
                    else {
                        lSql += String.Format("and ");
                    }
                    lSql += String.Format("nar_id='{0}' ", nr.m_id);
                    firstConditionSet = true;
                }

                if(nr.m_message != null && nr.m_message != String.Empty) {
                    if(!firstConditionSet) {
                        lSql += String.Format("where ");
                    }
                    else {
                        lSql += String.Format("and ");
                    }
                    // Single quotes in the message are doubled so the text stays inside its SQL
                    // string literal.
                    lSql += String.Format("nar_message='{0}' ", nr.m_message.Replace("'", "''"));
                    firstConditionSet = true;
                }

                if(nr.m_guid != Guid.Empty) {
                    if(!firstConditionSet) {
                        lSql += String.Format("where ");
                    }
                    else {
                        lSql += String.Format("and ");
                    }
                    lSql += String.Format("uid='{0}' ", nr.m_guid);
                    firstConditionSet = true;
                }
                if(nr.m_isActive != null) {
                    if(!firstConditionSet) {
                        lSql += String.Format("where ");
                    }
                    else {
                        lSql += String.Format("and ");
                    }
                    // A bool formats as True or False, which PostgreSQL reads as boolean keywords
                    // without regard to case.
                    lSql += String.Format("active={0} ", nr.m_isActive);
                    firstConditionSet = true;
                }
                else {
                    if(!firstConditionSet) {
                        lSql += String.Format("where ");
                    }
                    else {
                        lSql += String.Format("and ");
                    }
                    lSql += String.Format("active=true ");
                    firstConditionSet = true;
                }
            }
            else {
                if(!firstConditionSet) {
                    lSql += String.Format("where ");
                }
                else {
                    lSql += String.Format("and ");
                }
                lSql += String.Format("active=true ");
                firstConditionSet = true;
            }
            #endregion
            try {
                reader = m_dataAccess.ExecuteReader(lSql, true);
                while(reader.Read()) {
                    nr = new Narrative();
                    nr.m_id = Convert.ToInt32(reader["nar_id"].ToString());
                    nr.m_message = reader["nar_message"].ToString();
                    nr.m_guid = new Guid(reader["uid"].ToString());
                    nr.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    entity_list.Add(nr);

                    if(!cacheList.ContainsKey(nr.m_guid.ToString())) {
                        cacheList.Add(nr.m_guid.ToString(), new Narrative(nr));
                    }
                }
                reader.Close();

                if(PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel) {
                    throw new Exception("Get Narrative with lazyness level >0 is not implemented.");
                }

            }
            catch(Exception Ex) {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + Ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + Ex);
            }
            finally {
                if(reader != null)
                    reader.Close();

                PersistenceFacade.GetInstance.CallDepth--;
            }

            return entity_list;
        }

        /// <summary>
        /// Reads the row with the given guid, whether active or not. It returns null if there is
        /// none and throws if more than one row matches.
        /// </summary>
        public override Object GetFromStorage(System.Guid guid) {
            IDataReader reader = null;
            Narrative nr = null;
            int count = 0;
            PersistenceFacade.GetInstance.CallDepth++;

            String lSql = String.Format("select * from {0} where uid='{1}';", m_tableName, guid);
            try {
                reader = m_dataAccess.ExecuteReader(lSql, true);
                while(reader.Read()) {
                    // With several matches, each row replaces the one before, and only the count
                    // shows that more than one was read.
                    nr = new Narrative();
                    nr.m_id = Convert.ToInt32(reader["nar_id"].ToString());
                    nr.m_message = reader["nar_message"].ToString();
                    nr.m_guid = new Guid(reader["uid"].ToString());
                    nr.m_isActive = Convert.ToBoolean(Convert.ToInt32(reader["active"]));

                    count++;
                }

                reader.Close();

                if(PersistenceFacade.GetInstance.CallDepth < PersistenceFacade.GetInstance.LazynessLevel) {
                    throw new Exception("Get Narrative with lazyness level >0 is not implemented.");
                }

            }
            catch(Exception Ex) {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + Ex, Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + Ex);
            }
            finally {
                if(reader != null)
                    reader.Close();

                PersistenceFacade.GetInstance.CallDepth--;
            }

            // This check runs after the finally block, so the reader is already closed and
            // CallDepth already restored when it throws.
            if(count > 1) {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", nr.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", nr.m_guid));
            }

            if(nr != null) {
                // Unlike the list loaders, this adds to the cache without checking first whether
                // the key is there.
                cacheList.Add(nr.m_guid.ToString(), new Narrative(nr));
            }
            return nr;
        }

        /// <summary>
        /// Saves a Narrative: an empty guid means a new row to insert, and any other guid means an
        /// update of the row with that uid. The object is always stored as active, and the caller's
        /// object is changed in place (guid, id, active).
        /// </summary>
        public override void Set(object obj) {
            #region check argument and logic
            Narrative nr = obj as Narrative;
            if(nr == null)
                throw new Exception("Passed object is not of Narrative type");

            String lSql = null;

            nr.m_isActive = true;
            #endregion

            if(nr.m_guid == Guid.Empty) {
                #region is new
                nr.m_guid = Guid.NewGuid();

                try {
                    // nar_id is left out so that the column default draws it from the sequence.
                    // The message column holds at most 50 characters, so a longer message makes
                    // this insert fail.
                    lSql = "insert into {0} ( nar_message, uid, active) values ('{1}','{2}',{3});";

                    lSql = String.Format(lSql, m_tableName, nr.m_message.Replace("'", "''"), nr.m_guid, nr.m_isActive);

                    try {
                        m_dataAccess.ExecuteNonQuery(lSql, true);
                    }
                    catch {
                        // Nothing was stored, so the object stays new and a later Set inserts again.
                        nr.m_guid = Guid.Empty;
                        throw;
                    }

                    //ok, query back the id
                    Narrative tmpNarrative = ((Narrative)Get(nr.m_guid));

                    nr.m_id = tmpNarrative.m_id;

                    // The entry is replaced if present and added otherwise, so the cache ends up
                    // holding exactly one copy of the saved state.
                    if(cacheList.ContainsKey(tmpNarrative.m_guid.ToString())) {
                        cacheList[tmpNarrative.m_guid.ToString()] = new Narrative(tmpNarrative);
                    }
                    else {
                        cacheList.Add(tmpNarrative.m_guid.ToString(), new Narrative(tmpNarrative));
                    }
                    //ok we are done
                }
                catch(Exception Ex) {
                    // The rethrown message includes the SQL text and the inner message, but not
                    // the inner exception object.
                    throw new Exception(String.Format("Exception during query {0}: {1}", lSql, Ex.Message));
                }
                #endregion
            }
            else {
                #region is not new
                try {
                    // Only the message and the active flag are written, and the row is found by
                    // uid. If no row has that uid, nothing changes in the table, yet the cache
                    // still gets the object.
                    lSql = "update {0} set nar_message='{1}', active={2} where uid='{3}';";
                    lSql = String.Format(lSql, m_tableName, nr.m_message.Replace("'", "''"), nr.m_isActive, nr.m_guid);
                    m_dataAccess.ExecuteNonQuery(lSql, true);
                    //ok we are done

                    if(cacheList.ContainsKey(nr.m_guid.ToString())) {
                        cacheList[nr.m_guid.ToString()] = new Narrative(nr);
                    }
                    else {
                        cacheList.Add(nr.m_guid.ToString(), new Narrative(nr));
                    }
                }
                catch(Exception Ex) {
                    throw new Exception(String.Format("Exception during query {0}: {1}", lSql, Ex.Message));
                }
                #endregion
            }
        }

        /// <summary>
        /// Checks the type here and again in the overload it calls.
        /// </summary>
        public override void Remove(object obj, bool isRealDelete) {
            Narrative nr = obj as Narrative;
            if(nr == null)
                throw new Exception("Passed object is not of Narrative type");

            Remove(obj, null, isRealDelete);
        }

        /// <summary>
        /// Removes by uid. A real delete removes the row; otherwise the row stays and is marked
        /// inactive. In both cases the cache entry is dropped, so synced cache searches no longer
        /// return it.
        /// </summary>
        public override void Remove(object obj, object objFilter, bool isRealDelete) {
            #region check argument and logic
            Narrative nr = obj as Narrative;
            if(nr == null)
                throw new Exception("Passed object is not of Narrative type");

            if(objFilter != null)
                throw new NotImplementedException("Remove based on filter objects not implemented.");

            string lSql = null;
            #endregion

            if(isRealDelete) {
                try {
                    lSql = string.Format("delete from {0} where uid ='{1}'", m_tableName, nr.m_guid);
                    m_dataAccess.ExecuteNonQuery(lSql, true);

                    if(cacheList.ContainsKey(nr.m_guid.ToString())) {
                        cacheList.Remove(nr.m_guid.ToString());
                    }
                }
                catch(Exception Ex) {
                    throw new Exception(String.Format("Exception during query {0}: {1}", lSql, Ex.Message));
                }
            }
            else {
                try {
                    // The false value formats as False, which PostgreSQL accepts as a boolean.
                    lSql = string.Format("update {0} set active={1} where uid='{2}'", m_tableName, false, nr.m_guid);
                    m_dataAccess.ExecuteNonQuery(lSql, true);

                    if(cacheList.ContainsKey(nr.m_guid.ToString())) {
                        cacheList.Remove(nr.m_guid.ToString());
                    }
                }
                catch(Exception Ex) {
                    throw new Exception(String.Format("Exception during query {0}: {1}", lSql, Ex.Message));
                }
            }
        }

        /// <summary>
        /// A drop failure, such as when nothing exists yet, is only logged as a warning so that
        /// creation still runs; a create failure is logged and rethrown.
        /// </summary>
        public override void RecreateTable() {
            try {
                DropTable();
            }
            catch(Exception Ex) {
                Log.Instance.LogMsg(Ex.Message, Log.Level.Warning);
            }

            try {
                CreateTable();
            }
            catch(Exception Ex) {
                Log.Instance.LogMsg(Ex.Message, Log.Level.Error);
                throw Ex;
            }
        }

        /// <summary>
        /// Sends the sequence, the table and the ownership changes as a single batch. The table
        /// must come after the sequence, because its nar_id default calls nextval on it.
        /// </summary>
        public void CreateTable() {
            string lSql = null;
            try {
                lSql = string.Format("CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;ALTER TABLE {0} OWNER TO postgres;", m_sequenceName); // create seuence

                lSql += string.Format("CREATE TABLE {0} (  " +
                                        "nar_id integer NOT NULL DEFAULT nextval('{1}'::regclass), ", m_tableName, m_sequenceName); // create table

                // The primary key is nar_id only, so uid has no uniqueness constraint in this
                // schema; GetFromStorage(Guid) checks for duplicates itself.
                lSql += string.Format("nar_message character varying(50) NOT NULL, uid uuid, active boolean DEFAULT true,  " +
                                        "CONSTRAINT pk_mast_narratives PRIMARY KEY (nar_id))WITH (OIDS=FALSE);ALTER TABLE {0} OWNER TO postgres;", m_tableName);

                m_dataAccess.ExecuteNonQuery(lSql, true);
            }
            catch(Exception Ex) {
                throw new Exception(String.Format("Exception during query {0}: {1}", lSql, Ex.Message));
            }
        }

        /// <summary>
        /// The table is dropped before the sequence because the nar_id default depends on the
        /// sequence, and PostgreSQL refuses to drop a sequence that a column default still uses
        /// unless CASCADE is given.
        /// </summary>
        public void DropTable() {
            string lSql = null;
            try {
                lSql = string.Format("DROP TABLE IF EXISTS {0};", m_tableName);
                lSql += string.Format("DROP SEQUENCE IF EXISTS {0};", m_sequenceName);

                m_dataAccess.ExecuteNonQuery(lSql, true);
            }
            catch(Exception Ex) {
                throw new Exception(String.Format("Exception during remove of table {0}: {1}", lSql, Ex.Message));
            }
        }

        private static string m_className = "Narrative";

        /// <summary>
        /// Gives the entity name without needing an instance.
        /// </summary>
        public static string className {
            get {
                return m_className;
            }
        }
    }
}
