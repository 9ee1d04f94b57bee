using System;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;

namespace UltraWave_Suite.Navigation
{
    /// <summary>
    /// Object that manages the navigation points placed on navigation images.
    /// </summary>
    public class NaviBusinessLogic
    {
        //Data Access pointer.
        private NaviDataAccess _DataAccess = new NaviDataAccess();

        /// <summary>
        /// Recreates the navigation point table, empty. Any failure reaches the caller as a
        /// GARRALIAException carrying only the inner message.
        /// </summary>
        public void InitializeNavigation()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NaviBusinessLogic", "InitializeNavigation()");
            }
        }

        /// <summary>
        /// Perform the update that need to be done on the data structure of the navigation.
        /// </summary>
        /// <param name="CurrentVersion">
        /// Current version for which the update will be performed.
        /// </param>
        /// <returns>
        /// True is the process was sucessfull, false otherwise.
        /// </returns>
        public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            try
            {
                NaviDataAccess _DataAccess = new NaviDataAccess();
                return _DataAccess.VersionUpdate(CurrentVersion);
            }
            catch (Exception ErrorException)
            {
                throw new GARRALIAException(ErrorException.Message, "NaviBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
    }

    /// <summary>
    /// Data Access Object that manages the navigation points.
    /// </summary>
    class NaviDataAccess : Database.DataAccess
    {
        /// <summary>
        /// Create all the database objects: tbl_mast_navigationpoints and its sequence, through
        /// the NaviPoint mapper. tbl_mast_nodes must exist for the foreign keys.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            PersistenceFacade.GetInstance.RecreateTable(NaviPoint.className);
            return true;
        }

        /// <summary>
        /// Creates the navigation objects when the current schema has no tbl_mast_navigationpoints
        /// yet, so an existing table and its points are kept. True when the table is there after.
        /// </summary>
        private bool Add_Navigation_Pane_2010Mar08()
        {
            bool _blnExecuteScript = true;

            System.Data.IDbCommand _dbCommand = _Database.GetCommand();
            _dbCommand.CommandText = "Select table_name from information_schema.tables where table_name=@table and table_schema=@schema;";
            System.Data.IDbDataParameter _tableParameter = _dbCommand.CreateParameter();
            _tableParameter.ParameterName = "@table";
            _tableParameter.Value = "tbl_mast_navigationpoints";
            _dbCommand.Parameters.Add(_tableParameter);
            System.Data.IDbDataParameter _schemaParameter = _dbCommand.CreateParameter();
            _schemaParameter.ParameterName = "@schema";
            _schemaParameter.Value = Database.DAShared.SessionSchema;
            _dbCommand.Parameters.Add(_schemaParameter);
            _dbCommand.Connection = _Database.GetConnection();
            _Database.OpenConnection();

            System.Data.IDataReader dr = _dbCommand.ExecuteReader();
            if (dr.Read())
            {
                _blnExecuteScript = false;
            }
            dr.Close();

            if (_blnExecuteScript)
            {
                CreateDatabaseObjects();
            }

            return true;
        }

        /// <summary>
        /// Perform the update that need to be done on the data structure of the navigation.
        /// Versions without a case below return false.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            bool _blnVersionUpdateProcess = false;

            try
            {
                switch (CurrentVersion)
                {
                    case Base_Classes.BLShared.UASVersions.Add_Navigation_Pane_2010Mar08:
                    case Base_Classes.BLShared.UASVersions.Add_Navigation_Pane_2010Mar08_RerunForBugFix:
                        _blnVersionUpdateProcess = this.Add_Navigation_Pane_2010Mar08();
                        break;
                }

                return _blnVersionUpdateProcess;
            }
            catch (Exception ErrorException)
            {
                throw new GARRALIAException(ErrorException.Message, "NaviDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }
    }
}
