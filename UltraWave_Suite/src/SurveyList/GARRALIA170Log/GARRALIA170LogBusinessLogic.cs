/*
 * Builds the GARRALIA170 upload tables and applies their schema upgrade step by handing both jobs
 * to GARRALIA170LogDataAccess. Table creation goes through this instance's own data-access object,
 * while the static upgrade method makes a new one on each call.
 */
using System;

namespace UltraWave_Suite.SurveyList.GARRALIA170Log
{
    /// <summary>
    /// Creates and upgrades the GARRALIA170 upload tables.
    /// </summary>
    public partial class GARRALIA170LogBusinessLogic
    {
        #region public variables

        private GARRALIA170LogDataAccess _DataAccess = new GARRALIA170LogDataAccess();
        #endregion //End public variables
        #region Public Functions

        /// <summary>
        /// Returns true once the upload tables are built; a failure reaches the caller as the
        /// thrown exception rather than as false.
        /// </summary>
        public bool InitializeGARRALIA170Log()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                GARRALIA170LogDataAccess oDataAccess = new GARRALIA170LogDataAccess();
                return oDataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "GARRALIA170LogBusinessLogic", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
        #endregion
    }
}
