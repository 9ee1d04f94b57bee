namespace UltraWave_Suite.Grease
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using UltraWave_Suite.Base_Classes;
    using UltraWave_Suite.Database;

    /// <summary>
    /// Plain data row for tbl_mast_grease. GreaseID stays null until the row is saved, and
    /// GreaseOrder is the sort key used when the list is read.
    /// </summary>
    public class Grease
    {
        public Grease()
        {
        }

        public Grease(int? greaseId, string greaseType, int? greaseOrder)
        {
            _greaseID = greaseId;
            _greaseType = greaseType;
            _greaseOrder = greaseOrder;
        }

        private int? _greaseID = null;
        private string _greaseType = string.Empty;
        private int? _greaseOrder = null;

        public int? GreaseID
        {
            get { return _greaseID; }
            set { _greaseID = value; }
        }

        public string GreaseType
        {
            get { return _greaseType; }
            set { _greaseType = value; }
        }

        public int? GreaseOrder
        {
            get { return _greaseOrder; }
            set { _greaseOrder = value; }
        }
    }

    /// <summary>
    /// Business layer over GreaseDataAccess. Instance methods use their own data access object,
    /// while the cache and its lookups are static and shared by the whole process.
    /// </summary>
    public class GreaseBusinessLogic
    {
        private GreaseDataAccess _DataAccess = new GreaseDataAccess();

        #region Create Database Functions

        /// <summary>
        /// Initializes Grease object by creating database.
        /// </summary>
        public void InitializeGrease()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseBusinessLogic", "InitializeGrease()");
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
                GreaseDataAccess Greases = new GreaseDataAccess();
                return Greases.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseBusinessLogic"
            , "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #endregion Create Database Functions

        #region Retrieve Functions

        /// <summary>
        /// Cached Grease list.
        /// </summary>
        public static List<Grease> GreaseList
        {
            get { return _GreaseList; }
        }

        /// <summary>
        /// Refetch the cache from the data store.
        /// </summary>
        public static void RefreshGreaseListCache()
        {
            // Replaces the list reference rather than editing it, so a caller still holding the
            // old list keeps the old contents.
            _GreaseList = RetrieveGrease();
        }

        /// <summary>
        /// Cached based, may be outdated, do not call if updating!
        /// </summary>
        /// <returns>List of Grease objects</returns>
        public static List<Grease> RetrieveGrease()
        {
            try
            {
                return _CachedDataAccess.GetGreaseList();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseBusinessLogic", "RetrieveGrease()");
            }
        }

        /// <summary>
        /// Non-cached data access, use if performing an update or if data cache must be current.
        /// </summary>
        /// <returns></returns>
        public List<Grease> RetrieveGreaseNonCached()
        {
            try
            {
                return _DataAccess.GetGreaseList();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseBusinessLogic", "RetrieveGrease()");
            }
        }

        /// <summary>
        /// Non-cached data access
        /// </summary>
        /// <param name="greaseType">grease type name to search for, uses LIKE</param>
        /// <returns></returns>
        public Grease RetrieveGreaseNonCached(string greaseType)
        {
            try
            {
                return _DataAccess.GetGrease(greaseType);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseBusinessLogic", "RetrieveGreaseNonCached(string greaseType)");
            }
        }

        /// <summary>
        /// Search grease list for a specific grease.  List must be fully loaded!
        /// </summary>
        /// <param name="GreaseID"></param>
        /// <returns></returns>
        public static Grease FindGrease(int GreaseID)
        {
            try
            {
                // Returns null when no id matches, including when the cache was never loaded.
                return _GreaseList.Find(delegate(Grease CurGrease) { return CurGrease.GreaseID == GreaseID; });
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseBusinessLogic", "FindGrease(int GreaseID)");
            }
        }

        /// <summary>
        /// Search grease list for a specific grease type.  List must be fully loaded!
        /// </summary>
        /// <param name="GreaseType"></param>
        /// <returns></returns>
        public static Grease FindGrease(string GreaseType)
        {
            try
            {
                // Exact, case-sensitive match on GreaseType. Returns null when nothing matches.
                return _GreaseList.Find(delegate(Grease CurGrease) { return CurGrease.GreaseType == GreaseType; });
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GreaseBusinessLogic", "FindGrease(string GreaseType)");
            }
        }

        #endregion Retrieve Functions

        #region Restore Functions

        /// <summary>
        /// Iterates over a list of Greases, inserts them if necessary, and fills
        /// GreaseIDs with each item's old id as key and its id in this database as value.
        /// </summary>
        /// <param name="Trans">Transaction</param>
        /// <returns>true</returns>
        public bool RestoreGreases(List<Grease> Greases, Hashtable GreaseIDs, IDbTransaction Trans, Statistics Counter)
        {
            // Hashtable.Add throws on a null key or on an old id already present, so every item
            // needs a distinct non-null GreaseID and GreaseIDs must not already hold those ids.
            int? OldId = null, NewId = null;

            // OldId is read before SaveGrease, which writes the new id into this same object.
            // Reading it afterwards would map each inserted id to itself.
            for (int Loop = 0; Loop < Greases.Count; Loop++)
            {
                // store old id
                OldId = Greases[Loop].GreaseID;

                // see if this setting type is already in the database
                Grease existing_gr = FindGrease(Greases[Loop].GreaseType);
                // Matches GreaseType against the cached list, so the cache must reflect this
                // database before the loop starts.
                if (existing_gr != null)
                {
                    // use the ID of the existing setting
                    NewId = existing_gr.GreaseID;
                }
                else
                {
                    // add to database and fetch new id
                    Greases[Loop].GreaseOrder =_DataAccess.GetNextGreaseOrderNumber();
                    // The insert joins the caller's Trans. GreaseOrder was set just before so the
                    // new row sorts after the existing ones, e.g. existing orders 0 to 3 give it
                    // 4.
                    NewId = _DataAccess.SaveGrease(Greases[Loop], Trans);

                    // keep track of statistics
                    if (Counter != null) Counter.NewGreaseTypes++;
                }

                // hashtable has old id as key, new id as value
                GreaseIDs.Add(OldId, NewId);
            }

            // Always true; any failure surfaces as an exception from the data layer.
            return true;
        }

        /// <summary>
        /// Returns the cached row with the same GreaseType, or inserts a new row carrying only that
        /// type and the next order number, then refreshes the cache. The argument itself is not
        /// changed and its id is not carried over.
        /// </summary>
        public Grease RestoreGrease(Grease grease)
        {
            Grease existing_grease = FindGrease(grease.GreaseType);
            if (existing_grease != null)
            {
                // already exists so use that one
                return existing_grease;
            }
            else
            {
                Grease new_grease = new Grease();
                new_grease.GreaseOrder = _DataAccess.GetNextGreaseOrderNumber();
                new_grease.GreaseType = grease.GreaseType;
                // save to db
                new_grease.GreaseID = _DataAccess.SaveGrease(new_grease);
                // refetch the grease list to update the cached version
                RefreshGreaseListCache();
                return new_grease;
            }
        }

        #endregion Restore Functions

        #region Add/Update Functions

        /// <summary>
        /// Saves new Grease into the database.  If preserveId is true
        /// the id from the existing object is used, otherwise
        /// the database will assign an automatic number.
        /// </summary>
        /// <param name="grease">Grease to save</param>
        /// <param name="preserveID">flag to preserve this objects ID in the database.</param>
        /// <returns>value indicating if save was successful</returns>
        public bool SaveGrease(Grease grease, bool preserveId)
        {
            // Returns true or throws; the data layer never returns false here.
            return _DataAccess.SaveGrease(grease, preserveId);
        }

        /// <summary>
        /// Save grease to database.
        /// </summary>
        /// <returns>ID of the newly created object, or null if it failed.</returns>
        public int? SaveGrease(Grease grease)
        {
            return _DataAccess.SaveGrease(grease);
        }

        /// <summary>
        /// For use within a restore transaction. The new id is also written into grease.GreaseID.
        /// </summary>
        public int? SaveGreaseAndGetID(Grease grease, IDbTransaction Trans)
        {
            return _DataAccess.SaveGrease(grease, Trans);
        }

        /// <summary>
        /// Update new values for existing grease record.
        /// </summary>
        /// <param name="greaseId">Unique id of existing record.</param>
        /// <param name="greaseType">New grease type.</param>
        /// <param name="greaseOrder">New grease order.</param>
        /// <returns>value indicating if save was successful</returns>
        public bool UpdateGrease(int greaseId, string greaseType, int greaseOrder)
        {
            return _DataAccess.UpdateGrease(greaseId, greaseType, greaseOrder);
        }

        /// <summary>
        /// Delete Grease from the database.
        /// </summary>
        /// <param name="greaseId">ID of grease to delete</param>
        /// <returns>value indicating if delete was successful</returns>
        public bool DeleteGrease(int greaseId)
        {
            // No reference check is made here. Call IsGreaseReferenced first when references must
            // block the delete.
            return _DataAccess.DeleteGrease(greaseId);
        }

        /// <summary>
        /// Check if the given grease ID is referenced in any of the views for the components/points that have it
        /// associated with the grease column.  If it is, delete is not permitted.
        /// </summary>
        /// <param name="greaseId">an Grease.greaseId to check</param>
        /// <returns>true if the grease is referenced in other views</returns>
        public bool IsGreaseReferenced(int greaseId)
        {
            return _DataAccess.IsGreaseReferenced(greaseId);
        }

        #endregion Add/Update Functions

        #region Class Property Declarations

        /// <summary>
        /// Empty until RefreshGreaseListCache runs. Both FindGrease overloads search only this
        /// list.
        /// </summary>
        private static List<Grease> _GreaseList = new List<Grease>();
        private static GreaseDataAccess _CachedDataAccess = new GreaseDataAccess();
        #endregion
    }
}
