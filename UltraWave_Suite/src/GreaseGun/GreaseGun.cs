namespace UltraWave_Suite.GreaseGun
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using UltraWave_Suite.Base_Classes;
    using UltraWave_Suite.Database;

    /// <summary>
    /// Plain data row for a grease gun. GreaseGunID stays null until the row is saved, and
    /// AmountOfGreaseHalfStroke is optional.
    /// </summary>
    public class GreaseGun
    {
        public GreaseGun()
        {
        }

        public GreaseGun(int? greaseGunId, string greaseGunName, int? greaseGunOrder, double? amountOfGreaseHalfStroke)
        {
            _greaseGunID = greaseGunId;
            _greaseGunName = greaseGunName;
            _greaseGunOrder = greaseGunOrder;
            _amountGreaseHalfStroke = amountOfGreaseHalfStroke;
        }

        private int? _greaseGunID = null;
        private string _greaseGunName = string.Empty;
        private int? _greaseGunOrder = null;
        private double? _amountGreaseHalfStroke = null;

        public int? GreaseGunID
        {
            get { return _greaseGunID; }
            set { _greaseGunID = value; }
        }

        public string GreaseGunName
        {
            get { return _greaseGunName; }
            set { _greaseGunName = value; }
        }

        public int? GreaseGunOrder
        {
            get { return _greaseGunOrder; }
            set { _greaseGunOrder = value; }
        }

        public double? AmountOfGreaseHalfStroke
        {
            get { return _amountGreaseHalfStroke; }
            set { _amountGreaseHalfStroke = value; }
        }
    }

    /// <summary>
    /// Business layer over GreaseGunDataAccess, split the same way as GreaseBusinessLogic. Instance
    /// methods use their own data access object, while the cache is static and shared by the whole
    /// process.
    /// </summary>
    public class GreaseGunBusinessLogic
    {
        private GreaseGunDataAccess _DataAccess = new GreaseGunDataAccess();

        #region Create Database Functions

        /// <summary>
        /// Initializes GreaseGun object by creating database.
        /// </summary>
        public void InitializeGreaseGun()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseGunBusinessLogic", "InitializeGreaseGun()");
            }
        }

        /// <summary>
        /// VersionUpdate - update database to newer version
        /// </summary>
        /// <param name="CurrentVersion">from UASVersions, which version of the program(database) is this code going to </param>
        /// <returns></returns>
        public static bool VersionUpdate(UltraWave_Suite.Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                GreaseGunDataAccess GreaseGuns = new GreaseGunDataAccess();
                return GreaseGuns.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseGunBusinessLogic"
            , "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion Create Database Functions

        #region Retrieve Functions

        /// <summary>
        /// Cached GreaseGun list.
        /// </summary>
        public static List<GreaseGun> GreaseGunList
        {
            get { return _GreaseGunList; }
        }

        /// <summary>
        /// Refetch the cache from the data store.
        /// </summary>
        public static void RefreshGreaseGunListCache()
        {
            // Swaps in a new list. Anyone still holding the old reference keeps the old contents.
            _GreaseGunList = RetrieveGreaseGun();
        }

        /// <summary>
        /// Cached based, may be outdated, do not call if updating!
        /// </summary>
        /// <returns>List of GreaseGun objects</returns>
        public static List<GreaseGun> RetrieveGreaseGun()
        {
            try
            {
                return _CachedDataAccess.GetGreaseGunList();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseGunBusinessLogic", "RetrieveGreaseGun()");
            }
        }

        /// <summary>
        /// Non-cached data access, use if performing an update or if data cache must be current.
        /// </summary>
        /// <returns></returns>
        public List<GreaseGun> RetrieveGreaseGunNonCached()
        {
            try
            {
                return _DataAccess.GetGreaseGunList();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseGunBusinessLogic", "RetrieveGreaseGun()");
            }
        }

        /// <summary>
        /// Non-cached data access
        /// </summary>
        /// <param name="greaseGunName">grease gun name to search for</param>
        /// <returns></returns>
        public GreaseGun RetrieveGreaseGunNonCached(string greaseGunName)
        {
            try
            {
                return _DataAccess.GetGreaseGun(greaseGunName);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseGunBusinessLogic", "RetrieveGreaseGunNonCached(string greaseGunName)");
            }
        }

        /// <summary>
        /// Search grease gun list for a specific grease gun.  List must be fully loaded!
        /// </summary>
        /// <param name="GreaseGunID"></param>
        /// <returns></returns>
        public static GreaseGun FindGreaseGun(int GreaseGunID)
        {
            try
            {
                // Returns null when no id matches, including when the cache has not been loaded.
                return _GreaseGunList.Find(delegate(GreaseGun CurGreaseGun) { return CurGreaseGun.GreaseGunID == GreaseGunID; });
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseGunBusinessLogic", "FindGreaseGun(int GreaseGunID)");
            }
        }

        /// <summary>
        /// Search grease gun list for a specific grease gun name.  List must be fully loaded!
        /// </summary>
        /// <param name="GreaseGunName"></param>
        /// <returns></returns>
        public static GreaseGun FindGreaseGun(string GreaseGunName)
        {
            try
            {
                // Exact, case-sensitive match on GreaseGunName. Returns null when nothing matches.
                return _GreaseGunList.Find(delegate(GreaseGun CurGreaseGun) { return CurGreaseGun.GreaseGunName == GreaseGunName; });
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseGunBusinessLogic", "FindGreaseGun(string GreaseGunName)");
            }
        }

        #endregion Retrieve Functions

        #region Restore Functions

        /// <summary>
        /// Iterates over a list of GreaseGuns, inserts them if necessary, and fills
        /// GreaseGunIDs with each item's old id as key and its id in this database as value.
        /// </summary>
        /// <param name="Trans">Transaction</param>
        /// <returns>true</returns>
        public bool RestoreGreaseGuns(List<GreaseGun> GreaseGuns, Hashtable GreaseGunIDs, IDbTransaction Trans, Statistics Counter)
        {
            // Hashtable.Add throws on a null key or on a repeated old id, so each item needs a
            // distinct non-null GreaseGunID, and GreaseGunIDs must not already hold those ids.
            int? OldId = null, NewId = null;

            // OldId is captured before the item is saved, so the map always keys on the id from
            // the source data.
            for (int Loop = 0; Loop < GreaseGuns.Count; Loop++)
            {
                // store old id
                OldId = GreaseGuns[Loop].GreaseGunID;

                // see if this setting type is already in the database
                GreaseGun existing_gr = FindGreaseGun(GreaseGuns[Loop].GreaseGunName);
                // Matches by name against the cached list, so the cache must reflect this database
                // before the loop starts.
                if (existing_gr != null)
                {
                    // use the ID of the existing setting
                    NewId = existing_gr.GreaseGunID;
                }
                else
                {
                    // add to database and fetch new id
                    GreaseGuns[Loop].GreaseGunOrder = _DataAccess.GetNextGreaseGunOrderNumber();
                    // The insert joins the caller's Trans and uses the order number assigned on
                    // the line above.
                    NewId = _DataAccess.SaveGreaseGun(GreaseGuns[Loop], Trans);

                    // keep track of statistics
                    if (Counter != null) Counter.NewGreaseGunTypes++;
                }

                // hashtable has old id as key, new id as value
                GreaseGunIDs.Add(OldId, NewId);
            }

            // Always true; failures surface as exceptions.
            return true;
        }

        /// <summary>
        /// Returns the cached gun with the same name, or saves a new one carrying only the name and
        /// half-stroke amount with the next order number, then refreshes the cache. The argument is
        /// not changed and its id is not carried over.
        /// </summary>
        public GreaseGun RestoreGreaseGun(GreaseGun greaseGun)
        {
            GreaseGun existing_greaseGun = FindGreaseGun(greaseGun.GreaseGunName);
            if (existing_greaseGun != null)
            {
                // already exists so use that one
                return existing_greaseGun;
            }
            else
            {
                GreaseGun new_greaseGun = new GreaseGun();
                new_greaseGun.GreaseGunOrder = _DataAccess.GetNextGreaseGunOrderNumber();
                new_greaseGun.GreaseGunName = greaseGun.GreaseGunName;
                new_greaseGun.AmountOfGreaseHalfStroke = greaseGun.AmountOfGreaseHalfStroke;
                // save to db
                new_greaseGun.GreaseGunID = _DataAccess.SaveGreaseGun(new_greaseGun);
                // refetch the grease gun list list to update the cached version
                RefreshGreaseGunListCache();
                return new_greaseGun;
            }
        }

        #endregion Restore Functions

        #region Add/Update Functions

        /// <summary>
        /// Saves new GreaseGun into the database.  If preserveId is true
        /// the id from the existing object is used, otherwise
        /// the database will assign an automatic number.
        /// </summary>
        /// <param name="greaseGun">GreaseGun to save</param>
        /// <param name="preserveID">flag to preserve this objects ID in the database.</param>
        /// <returns>value indicating if save was successful</returns>
        public bool SaveGreaseGun(GreaseGun greaseGun, bool preserveId)
        {
            return _DataAccess.SaveGreaseGun(greaseGun, preserveId);
        }

        /// <summary>
        /// Save greaseGun to database.
        /// </summary>
        /// <returns>ID of the newly created object, or null if it failed.</returns>
        public int? SaveGreaseGun(GreaseGun greaseGun)
        {
            return _DataAccess.SaveGreaseGun(greaseGun);
        }

        /// <summary>
        /// For use within a restore transaction; pass the caller's open transaction.
        /// </summary>
        public int? SaveGreaseGunAndGetID(GreaseGun greaseGun, IDbTransaction Trans)
        {
            return _DataAccess.SaveGreaseGun(greaseGun, Trans);
        }

        /// <summary>
        /// Update new values for existing greaseGun record.
        /// </summary>
        /// <param name="greaseGunId">Unique id of existing record.</param>
        /// <param name="greaseGunName">New grease gun name.</param>
        /// <param name="greaseGunOrder">New greaseGun order.</param>
        /// <param name="amountOfGreaseHalfStroke">New amount of grease per half stroke.</param>
        /// <returns>value indicating if save was successful</returns>
        public bool UpdateGreaseGun(int greaseGunId, string greaseGunName, int greaseGunOrder, double amountOfGreaseHalfStroke)
        {
            return _DataAccess.UpdateGreaseGun(greaseGunId, greaseGunName, greaseGunOrder, amountOfGreaseHalfStroke);
        }

        /// <summary>
        /// Delete GreaseGun from the database.
        /// </summary>
        /// <param name="greaseGunId">ID of greaseGun to delete</param>
        /// <returns>value indicating if delete was successful</returns>
        public bool DeleteGreaseGun(int greaseGunId)
        {
            // No reference check is made here. Call IsGreaseGunReferenced first when references
            // must block the delete.
            return _DataAccess.DeleteGreaseGun(greaseGunId);
        }

        /// <summary>
        /// Check if the given greaseGun ID is referenced elsewhere in the database.
        /// If it is, delete is not permitted.
        /// </summary>
        /// <param name="greaseGunId">an GreaseGun.GreaseGunID to check</param>
        /// <returns>true if the greaseGun is referenced</returns>
        public bool IsGreaseGunReferenced(int greaseGunId)
        {
            return _DataAccess.IsGreaseGunReferenced(greaseGunId);
        }

        #endregion Add/Update Functions

        #region Class Property Declarations

        /// <summary>
        /// Empty until RefreshGreaseGunListCache runs. Both FindGreaseGun overloads search only
        /// this list.
        /// </summary>
        private static List<GreaseGun> _GreaseGunList = new List<GreaseGun>();
        private static GreaseGunDataAccess _CachedDataAccess = new GreaseGunDataAccess();
        #endregion
    }
}
