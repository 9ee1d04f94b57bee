/*
 * Maps TestPersistency objects to rows of a PostgreSQL table and back, building SQL text by hand
 * and running it through a DataAccess instance. Reads fill an inherited cacheList keyed by the
 * GUID string, and a full Get() sets m_data_sync so that later filtered Get calls are answered
 * from that cache instead of the database. Set inserts or updates depending on whether the object
 * already has a GUID, and Remove either deletes rows or only clears their active flag, keeping the
 * cache in step after each statement succeeds. RecreateTable, CreateTable and DropTable manage the
 * table together with the sequence that numbers its id column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;

using UltraWave_Suite.Persistency.Model;
using UltraWave_Suite.Database;
using UltraWave_Suite.Persistency.Model.Filters;

namespace UltraWave_Suite.Persistency.DAL.PostGreSQL
{
    /// <summary>
    /// Mapper for the "Test" entity; cacheList and m_data_sync come from PersistenceLayerMapper,
    /// and every method here reads or updates them alongside the database.
    /// </summary>
    class TestPersistencyMapper : PersistenceLayerMapper
    {
        /// <summary>
        /// Created once in the constructor and used for every query, so all methods depend on it.
        /// </summary>
        private DataAccess m_dataAccess;

        /// <summary>
        /// Static, so className can be read without creating a mapper and its database connection.
        /// </summary>
        private static string m_className = "Test";
        public static string className { get { return m_className; } }

        /// <summary>
        /// Table and sequence names are pasted straight into the SQL text; CreateTable wires the
        /// table's id default to this sequence by name.
        /// </summary>
        private string m_tableName = "TestTable";
        private string m_sequenceName = "TestTableSeq";

        /// <summary>
        /// A failure while creating DataAccess is logged and rethrown with the original exception
        /// kept as the inner exception, so no mapper exists without a data access object.
        /// </summary>
        public TestPersistencyMapper()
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
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, which string.Format then writes as an empty literal
        /// ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Loads every active row, adds each new GUID to the cache and then marks the mapper as
        /// synced, which switches Get(entity, ...) to cache-only lookups.
        /// </summary>
        public override List<Object> Get()
        {
            List<object> resultsList = new List<object>();
            IDataReader dataReader = null;
            TestPersistency entityFound = null;

            // Inactive rows are left out here, so a synced cache starts with active entities only.
            string query = string.Format("select * from {0} where active=true;", m_tableName);
            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    entityFound = new TestPersistency();

                    entityFound.m_someInteger = Convert.ToInt32(dataReader["someInteger"].ToString());
                    entityFound.m_someFloat = (float)Convert.ToDecimal(dataReader["someFloat"].ToString());
                    entityFound.m_someString = dataReader["someString"].ToString();
                    entityFound.m_guid = new Guid(dataReader["guid"].ToString());

                    // The active value goes through Convert.ToInt32 first, so a boolean column
                    // value becomes 1 or 0 before being turned into a bool.
                    entityFound.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));

                    resultsList.Add(entityFound);

                    // A GUID already in the cache keeps its existing object; the freshly read one
                    // is only returned, not stored.
                    if (!cacheList.ContainsKey(entityFound.m_guid.ToString()))
                        cacheList.Add(entityFound.m_guid.ToString(), entityFound);
                }
                dataReader.Close();
                // Set only after every row was read without error, so a failed load leaves later
                // Get calls going to the database.
                m_data_sync = true;
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e.ToString(), Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e.ToString());
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return resultsList;
        }


        public override List<Object> Get(Object entity)
        {
            return Get(entity, null);
        }

        public override List<Object> Get(Object entity, Object filterObj)
        {
            return Get(entity, filterObj, null);
        }

        /// <summary>
        /// Once synced, only the GUID of par narrows the result and neither filter object is
        /// applied; before that, the call goes to GetFromStorage, whose results also feed the
        /// cache.
        /// </summary>
        public override List<Object> Get(Object entity, Object filterObj1, Object filterObj2)
        {
            TestPersistency par = entity as TestPersistency;
            if (par == null)
                throw new Exception("Passed filter object is not of TestPersistency type");

            // optimized get
            if (m_data_sync == true)
            {
                // Starts from every cached object, including any that Remove has marked inactive.
                IEnumerable<Object> resultsQuery = from myCacheItem in cacheList.Values select myCacheItem;

                // An empty GUID means no GUID condition, so the whole cache is returned.
                if (par.m_guid != Guid.Empty)
                    resultsQuery = from myCacheItem in resultsQuery
                                   where ((TestPersistency)myCacheItem).m_guid == par.m_guid
                                   select myCacheItem;

                List<Object> resultsList = new List<object>();

                foreach (Object cacheItem in resultsQuery)
                    resultsList.Add(cacheItem);

                return resultsList;
            }

            // Not yet synced, so the database is queried with the fields of par as conditions.
            return GetFromStorage(entity, filterObj1, filterObj2);
        }

        /// <summary>
        /// Builds a WHERE clause from the fields of par that are set; for example someString
        /// "O'Neil" with everything else unset gives "select * from TestTable where
        /// someString='O''Neil' and active=true ". Each row read is returned, and GUIDs not yet
        /// cached are added.
        /// </summary>
        public List<Object> GetFromStorage(Object entity, Object filterObj1, Object filterObj2)
        {

            List<object> resultsList = new List<object>();
            IDataReader dataReader = null;

            // conditions part of the query
            bool wasConditionPreviously = false;

            TestPersistency par = entity as TestPersistency;
            if (par == null)
                throw new Exception("Passed filter object is not of TestPersistency type");

            // base query
            string query = string.Format("select * from {0} ", m_tableName);

            // append the query if needed
            if (par.m_someInteger != null)
            {
                // The first condition appended starts the clause with "where" and each later one
                // joins with "and"; the flag below records that a condition now exists.
                if (!wasConditionPreviously)
                    query += string.Format("where ");
                else
                    query += string.Format("and ");

                // The number is written inside quotes and left for PostgreSQL to read as an
                // integer literal.
                query += string.Format("someInteger='{0}' ", par.m_someInteger);
                wasConditionPreviously = true;
            }
            if (par.m_someFloat != null)
            {
                if (!wasConditionPreviously)
                    query += string.Format("where ");
                else
                    query += string.Format("and ");

                // InvariantCulture makes the decimal separator a dot, so 1.5 is written as 1.5
                // whatever the machine's culture.
                query += string.Format(CultureInfo.InvariantCulture, "someFloat='{0}' ", par.m_someFloat);
                wasConditionPreviously = true;
            }
            if (par.m_someString != null)
            {
                if (!wasConditionPreviously)
                    query += string.Format("where ");
                else
                    query += string.Format("and ");

                query += string.Format("someString='{0}' ", EscapeSql(par.m_someString));
                wasConditionPreviously = true;
            }
            if (par.m_guid != Guid.Empty)
            {
                if (!wasConditionPreviously)
                    query += string.Format("where ");
                else
                    query += string.Format("and ");

                query += string.Format("guid='{0}' ", par.m_guid);
                wasConditionPreviously = true;
            }
            // When active is not given the query falls back to active=true, so every query built
            // here carries at least this condition and always has a WHERE clause.
            if (par.m_isActive != null)
            {
                if (!wasConditionPreviously)
                    query += string.Format("where ");
                else
                    query += string.Format("and ");

                // A bool formats as True or False, which PostgreSQL accepts as boolean literals.
                query += string.Format("active={0} ", par.m_isActive);
                wasConditionPreviously = true;
            }
            else
            {
                if (!wasConditionPreviously)
                    query += string.Format("where ");
                else
                    query += string.Format("and ");

                query += string.Format("active=true ");
                wasConditionPreviously = true;
            }

            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                while (dataReader.Read())
                {
                    par = new TestPersistency();

                    par.m_someInteger = Convert.ToInt32(dataReader["someInteger"].ToString());
                    par.m_someFloat = (float)Convert.ToDecimal(dataReader["someFloat"].ToString());
                    par.m_someString = dataReader["someString"].ToString();
                    par.m_guid = new Guid(dataReader["guid"].ToString());

                    par.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));

                    resultsList.Add(par);

                    if (!cacheList.ContainsKey(par.m_guid.ToString()))
                        cacheList.Add(par.m_guid.ToString(), par);
                }

                dataReader.Close();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e.ToString(), Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e.ToString());
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            return resultsList;
        }


        /// <summary>
        /// Looks up one row by GUID with no active condition, so deactivated rows are found too;
        /// returns null when no row matches, and the result is not put into the cache.
        /// </summary>
        public override Object GetFromStorage(Guid guid)
        {
            IDataReader dataReader = null;
            TestPersistency testPersistency = null;

            int counter = 0;

            string query = string.Format("select * from {0} where guid='{1}';", m_tableName, guid);
            try
            {
                dataReader = m_dataAccess.ExecuteReader(query, true);

                // Only the first matching row is read.
                if (dataReader.Read())
                {
                    testPersistency = new TestPersistency();

                    testPersistency.m_someInteger = Convert.ToInt32(dataReader["someInteger"].ToString());
                    testPersistency.m_someFloat = (float)Convert.ToDecimal(dataReader["someFloat"].ToString());
                    testPersistency.m_someString = dataReader["someString"].ToString();
                    testPersistency.m_guid = new Guid(dataReader["guid"].ToString());

                    testPersistency.m_isActive = Convert.ToBoolean(Convert.ToInt32(dataReader["active"]));

                    counter++;
                }

                dataReader.Close();
            }
            catch (Exception e)
            {
                Log.Instance.LogMsg("Error during execution of GetFromStorage: " + e.ToString(), Log.Level.Error);
                throw new Exception("Error during execution of GetFromStorage: " + e.ToString());
            }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }

            if (counter > 1)
            {
                Log.Instance.LogMsg(string.Format("Record with GUID {0} was not unique!", testPersistency.m_guid), Log.Level.Error);
                throw new Exception(string.Format("Record with GUID {0} was not unique!", testPersistency.m_guid));
            }

            return testPersistency;
        }


        /// <summary>
        /// Writes par to the table and the cache; an empty GUID means a new row, any other GUID
        /// updates the row with that GUID.
        /// </summary>
        public override void Set(Object obj)
        {
            TestPersistency par = obj as TestPersistency;
            if (par == null)
                throw new Exception("Passed object is not of TestPersistency type");

            string query = null;

            // Any entity saved through Set is stored as active, which also brings back one that
            // Remove had deactivated.
            par.m_isActive = true;
            if (par.m_guid == Guid.Empty)
            {
                // The GUID is created before the insert so it can be written into the row and used
                // as the cache key.
                par.m_guid = Guid.NewGuid();

                try
                {
                    // Only the five mapped columns are written; id takes its value from the
                    // sequence default set up in CreateTable.
                    query = string.Format(CultureInfo.InvariantCulture,
@"insert into {0} ( someInteger, someFloat, someString, guid, active) values ({1},{2},'{3}','{4}',{5});",
m_tableName,
par.m_someInteger,
par.m_someFloat,
EscapeSql(par.m_someString),
par.m_guid,
par.m_isActive
);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // The cache holds the caller's own instance, so later changes to par are seen
                    // by cache-served Get calls.
                    if (cacheList.ContainsKey(par.m_guid.ToString()))
                        cacheList[par.m_guid.ToString()] = par;
                    else
                        cacheList.Add(par.m_guid.ToString(), par);
                }
                catch (Exception e)
                {
                    // Nothing was stored, so the object stays new and a later Set inserts again.
                    par.m_guid = Guid.Empty;
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                try
                {
                    // Every column but guid is overwritten from par, and the guid identifies the
                    // row.
                    query = string.Format(CultureInfo.InvariantCulture,
@"update {0} set someInteger='{1}', someFloat='{2}', someString='{3}', active={4} where guid='{5}';",
m_tableName,
par.m_someInteger,
par.m_someFloat,
EscapeSql(par.m_someString),
par.m_isActive,
par.m_guid
);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    if (cacheList.ContainsKey(par.m_guid.ToString()))
                        cacheList[par.m_guid.ToString()] = par;
                    else
                        cacheList.Add(par.m_guid.ToString(), par);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }


        /// <summary>
        /// With isRealDelete the row and its cache entry go away; otherwise par is flagged inactive
        /// and written back, so the row stays and can be found again by GUID or by an explicit
        /// active=false query.
        /// </summary>
        public override void Remove(Object obj, bool isRealDelete)
        {
            TestPersistency par = obj as TestPersistency;
            if (par == null)
                throw new Exception("Passed object is not of TestPersistency type");

            // base query
            string query = null;

            if (isRealDelete)
            {
                try
                {
                    query = string.Format("delete from {0} where guid = '{1}'", m_tableName, par.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Removal from the cache runs only after the delete succeeded, so a failed
                    // delete leaves the cache unchanged.
                    if (cacheList.ContainsKey(par.m_guid.ToString()))
                        cacheList.Remove(par.m_guid.ToString());
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                // Set on par before the update, so the caller's object reflects the new state even
                // when the update then fails.
                par.m_isActive = false;
                try
                {
                    query = string.Format("update {0} set active={1} where guid='{2}'", m_tableName, par.m_isActive, par.m_guid);
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // A GUID that is not cached is not added here; only an existing entry is
                    // replaced.
                    if (cacheList.ContainsKey(par.m_guid.ToString()))
                        cacheList[par.m_guid.ToString()] = par;
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }


        /// <summary>
        /// Removes many rows at once from a GuidListFilter; without a filter it falls back to the
        /// single-object Remove using the GUID of obj, which must not be empty.
        /// </summary>
        public override void Remove(Object obj, Object objFilter, bool isRealDelete)
        {
            TestPersistency par = obj as TestPersistency;
            if (par == null)
                throw new Exception("Passed object is not of TestPersistency type");

            // if the filter object is not specified, delete by GUID from base object obj
            GuidListFilter filterObj = null;
            if (objFilter != null)
            {
                filterObj = objFilter as GuidListFilter;
                if (filterObj == null)
                    throw new Exception("Passed objFilter object type does not correspond to one of filter object type.");
            }
            else
            {
                if (par.m_guid != Guid.Empty)
                {
                    Remove(obj, isRealDelete);
                    return;
                }
                else
                    throw new Exception("Passed object has no Guid");
            }

            // base query
            string query = null;
            if (isRealDelete)
            {
                try
                {
                    // The GUID strings are joined into one IN list, e.g. ["a", "b"] gives guid in
                    // ('a','b'); an empty list gives in (''), which no stored GUID matches.
                    query = string.Format("delete from {0} where guid in ('{1}')", m_tableName, string.Join("','", filterObj.p_GuidList.Select(g => EscapeSql(g))));
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Cache keys are GUID.ToString() text, so an entry is found only when the
                    // filter string is in that same lowercase hyphenated form.
                    for (int i = 0; i < filterObj.p_GuidList.Length; i++)
                        if (cacheList.ContainsKey(filterObj.p_GuidList[i]))
                            cacheList.Remove(filterObj.p_GuidList[i]);

                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
            else
            {
                try
                {
                    query = string.Format("update {0} set active={1} where guid in ('{2}')", m_tableName, false, string.Join("','", filterObj.p_GuidList.Select(g => EscapeSql(g))));
                    m_dataAccess.ExecuteNonQuery(query, true);

                    // Cached objects are changed in place rather than replaced, so any caller
                    // holding one of them sees active turn false.
                    for (int i = 0; i < filterObj.p_GuidList.Length; i++)
                        if (cacheList.ContainsKey(filterObj.p_GuidList[i]))
                            ((TestPersistency)cacheList[filterObj.p_GuidList[i]]).m_isActive = false;
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
                }
            }
        }

        /// <summary>
        /// A failing drop is logged as a warning and ignored, so recreating also works when the
        /// table or sequence does not exist yet; a failing create is logged and rethrown.
        /// </summary>
        public override void RecreateTable()
        {
            // drop if exists
            try
            {
                DropTable();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Warning);
            }

            // create new table
            try
            {
                CreateTable();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Sends the sequence and the table definition as one batch; the sequence comes first
        /// because the id column default refers to it.
        /// </summary>
        public void CreateTable()
        {
            // base query
            string query = null;
            try
            {
                query = string.Format(
"CREATE SEQUENCE {0} INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807 START 1 CACHE 1;",
m_sequenceName
               );

                // This fragment ends after the id column with a comma, and the next fragment
                // finishes the column list and closes the statement.
                query += string.Format(
"CREATE TABLE {0} ( id integer NOT NULL DEFAULT nextval('{1}'::regclass),",
m_tableName,
m_sequenceName
                );

                // The datetime column is created but never read or written by this mapper.
                query += string.Format(
@"someInteger integer, someFloat float, someString character varying(50), guid character varying(50), datetime TIMESTAMP, active BOOL);"
                );

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, e.Message));
            }
        }

        /// <summary>
        /// Drops the table before the sequence because the id column default depends on the
        /// sequence; DROP TABLE has no IF EXISTS, so a missing table makes this throw, which
        /// RecreateTable catches.
        /// </summary>
        public void DropTable()
        {
            // base query
            string query = null;
            try
            {
                query = string.Format(
"DROP TABLE {0};",
m_tableName
);

                query += string.Format(
"DROP SEQUENCE IF EXISTS {0};",
m_sequenceName
);

                m_dataAccess.ExecuteNonQuery(query, true);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Exception during remove of table {0}: {1}", query, e.Message));
            }
        }
    }
}
