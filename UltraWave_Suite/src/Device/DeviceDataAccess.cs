/*
 * Moves measurement data between the PC database and a device's SQLite database file, in both
 * directions. The constructor builds an SQLite IDatabase from the given connection string and
 * test-opens it. Each import swaps that database into DAShared with RegisterDatabase and reads the
 * device tree, operators and measurements through the business-logic classes. It then switches
 * back with RegisterOriginalDatabase and writes everything to the PC database in one transaction,
 * which is rolled back on any exception. Export reads from the PC database first and then writes
 * sensors, operators, nodes, PC information and each category's last measurement to the device
 * file inside a TransactionScope. Progress goes out through five delegates that start on this
 * class's empty handlers, and every import and export method re-registers the original database in
 * its finally block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UltraWave_Suite.Database;
using UltraWave_Suite.Operator;
using System.Data;
using System.Data.SQLite;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Node;
using System.Resources;
using UltraWave_Suite.Measurement;
using System.Collections;
using UltraWave_Suite.Persistency.DAL;
using System.IO;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Persistency.Model;
using FSM.DotNetSSH;
using System.Threading;
using StarksoftUltraGrid = Infragistics.Win.UltraWinGrid;

namespace UltraWave_Suite.Device
{
    
    /// <summary>
    /// Class used to import and export data from or to an attached GARRALIA340 device.
    /// Before calling one of the methods the database has to be set in the DAShared class.
    /// </summary>
    public class DeviceDataAccess
    {
        #region Private Members

        /// <summary>
        /// Resource manager for getting the exception string.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Device.DeviceStrings",
                                                                  System.Reflection.Assembly.GetExecutingAssembly());


        /// <summary>
        /// Public all-users folder path from BLShared, read once when the instance is created.
        /// </summary>
        private string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();

        /// <summary>
        /// Which node is the current operation are being executed.
        /// </summary>
        public int m_progressValue;

        /// <summary>
        /// Delegates for update the control in front end.
        /// </summary>
        private ProgressValueDelegate m_ProgressValueDelegate;
        
        /// <summary>
        /// Delegates for update the control in front end.
        /// </summary>
        private ProgressStringDelegate m_ProgressStringDelegate;

        /// <summary>
        /// Operation text which is being executed.
        /// </summary>
        public string m_progressString = string.Empty;

        /// <summary>
        /// Which node is the current operation are being executed.
        /// </summary>
        public int m_subprogressValue;
        
        /// <summary>
        /// Delegates for update the control in front end.
        /// </summary>
        private SubProgressValueDelegate m_SubProgressValueDelegate;
        
        /// <summary>
        /// Delegates for update the control in front end.
        /// </summary>
        private SubProgressStringDelegate m_SubProgressStringDelegate;
        
        /// <summary>
        /// Delegates for update the control in front end.
        /// </summary>
        private HideSubProgressDelegate m_HideSubProgressDelegate;

        /// <summary>
        /// Operation text which is being executed.
        /// </summary>
        public string m_subprogressString = string.Empty;

        /// <summary>
        /// Operation statistics after GARRALIA340 download.
        /// </summary>
        private string _OperationStatistics = string.Empty;

        /// <summary>
        /// Operation statistics
        /// </summary>
        private Statistics _Counter = new Statistics();

        /// <summary>
        /// Folder path for the wave file.
        /// </summary>
        private string _WaveFileFolder = string.Empty;

        /// <summary>
        /// Folder that both wave-download paths create when it is missing, before any transfer
        /// starts.
        /// </summary>
        private string _DataFolder = string.Empty;

        /// <summary>
        /// Operators from the GARRALIA340 database.
        /// </summary>
        List<LogRec> opList = new List<LogRec>();

        /// <summary>
        /// Database connection.
        /// </summary>
        IDatabase _Database = null;

        /// <summary>
        /// Shared SQL text buffer used by GetWaveFile, SaveWaveFiles and RetrieveLogRecords. It
        /// holds only the most recent statement, so it must not be read across calls.
        /// </summary>
        string _sSQL = string.Empty;

        /// <summary>
        /// Any error or warning was occurred during import/export.
        /// </summary>
        private bool _ErrorsWarnings;

        /// <summary>
        /// Default operator
        /// </summary>
        private UltraWave_Suite.Operator.Operator _DefaultOperator;

        /// <summary>
        /// success category ids. Useful when refreshing the trends on UI.
        /// </summary>
        private List<string> _CategoryIDs;

        /// <summary>
        /// IP address of the device.
        /// </summary>
        private string _DeviceIPAddress = string.Empty;
        #endregion Private Members

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="ConnectionString">
        /// SQLite database connection.
        /// </param>
        public DeviceDataAccess(string ConnectionString, string WaveFileFolderName, string DataFolderName)
        {
            // Each delegate starts out bound to this class's own empty handler. The progress
            // properties can therefore invoke them right away, before a caller plugs in real UI
            // handlers through the p_*Delegate properties.
            m_ProgressValueDelegate = new ProgressValueDelegate(ProgressValue);
            m_ProgressStringDelegate = new ProgressStringDelegate(ProgressString);
            m_SubProgressValueDelegate = new SubProgressValueDelegate(SubProgressValue);
            m_SubProgressStringDelegate = new SubProgressStringDelegate(SubProgressString);
            m_HideSubProgressDelegate = new HideSubProgressDelegate(HideSubProgress);

            // The database object is always created as SQLite, whatever the connection string
            // points to. It is shared by every method below and is also the instance that gets
            // registered into DAShared during import and export.
            _Database = DatabaseFactory.GetDatabase(DAShared.DbTypes.SQLite.ToString(), ConnectionString);
            _WaveFileFolder = WaveFileFolderName;
            _DataFolder = DataFolderName;

            _CategoryIDs = new List<string>();

            // The open/close pair only checks that the file can be reached. A failure is logged
            // and rethrown as a localized exception that wraps the original one, and the finally
            // block leaves the connection closed, so every later method opens it again itself.
            try
            {
                _Database.OpenConnection();

            }
            catch (Exception Ex)
            {
                Log.Instance.LogMsg("Fail to connect SQLite database.",Log.Level.Error);
                throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture), Ex);
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="ConnectionString">
        /// SQLite database connection.
        /// </param>
        public DeviceDataAccess(string ConnectionString, string WaveFileFolderName, string DataFolderName, string DeviceIPAddress)
        {
            m_ProgressValueDelegate = new ProgressValueDelegate(ProgressValue);
            m_ProgressStringDelegate = new ProgressStringDelegate(ProgressString);
            m_SubProgressValueDelegate = new SubProgressValueDelegate(SubProgressValue);
            m_SubProgressStringDelegate = new SubProgressStringDelegate(SubProgressString);
            m_HideSubProgressDelegate = new HideSubProgressDelegate(HideSubProgress);

            _Database = DatabaseFactory.GetDatabase(DAShared.DbTypes.SQLite.ToString(), ConnectionString);
            _WaveFileFolder = WaveFileFolderName;
            _DataFolder = DataFolderName;
            // This overload also keeps the device IP address, which TransferForm needs to pull
            // wave files from a real device. With the other constructor the address stays empty.
            _DeviceIPAddress = DeviceIPAddress;

            _CategoryIDs = new List<string>();

            try
            {
                _Database.OpenConnection();

            }
            catch (Exception Ex)
            {
                Log.Instance.LogMsg("Fail to connect SQLite database.", Log.Level.Error);
                throw new Exception(_ResManager.GetString("String3", BLShared.CurrentUICulture), Ex);
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Get the sql operation statistics.
        /// </summary>
        public string Statistics
        {
            get
            {
                // The getter appends to _OperationStatistics on every read, so reading it twice
                // repeats the counters. For example, after a successful import the field holds the
                // completion text, the first read adds three counter lines, and a second read adds
                // the same three lines again.
                _OperationStatistics += "\n Tree Nodes - " + _Counter.NewTreeNodes.ToString();
                _OperationStatistics += "\n Measurement Nodes - " + _Counter.NewCategories.ToString();
                _OperationStatistics += "\n Measurements - " + _Counter.NewMeasurements.ToString();
                
                if (_Counter.SoftIDMissing != string.Empty)
                {
                    // The resource text stores line breaks as a literal backslash followed by n,
                    // and the Replace turns them into real newlines. The missing-soft-ID block is
                    // added only when SoftIDMissing is non-empty, and the rescue-node block only
                    // when the count is above zero.
                    _OperationStatistics += _ResManager.GetString("String4", BLShared.CurrentUICulture).Replace("\\n", "\n") + 
                                            _Counter.SoftIDMissing;
                }

                if (_Counter.NewRescueNodes > 0)
                {
                    _OperationStatistics += _ResManager.GetString("String5", BLShared.CurrentUICulture).Replace("\\n", "\n") +
                                            _Counter.NewRescueNodes.ToString();
                }  

                return _OperationStatistics;
            }
        }

        /// <summary>
        /// Any errors or warnings are occured during import/export.
        /// </summary>
        public bool ErrorsWarningsOccured
        {
            get { return _ErrorsWarnings; }
        }

        /// <summary>
        /// Execute a sql command.
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <returns>
        /// Success/Failure
        /// </returns>
        private bool ExecuteSQL(string ExecuteSQL)
        {
            // The command uses the shared connection. It either returns true or throws a localized
            // exception wrapping the driver error, so a false return never happens.
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();

            // The connection is opened here, but it is closed only when no transaction scope is
            // active. During ExportData the connection therefore stays open across many calls.
            _Database.OpenConnection();
            
            try
            {
                cmd.ExecuteNonQuery();                
                return true;

            }
            catch (Exception ex)
            {
                throw new Exception(_ResManager.GetString("String6", BLShared.CurrentUICulture), ex);
            }
            finally
            {
                //When the database is SQLite then the persistency layer will handle the closing and opening of
                //the connection, because if we enable the transaction scope, for every new instance of the connection
                //object we will create a new transaction.
                //For other databases the connection will get closed here.
                if (!_Database.TransactionScopeEnabled)
                {
                    _Database.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Execute a DataReader.
        /// </summary>
        /// <param name="ExecuteSQL"></param>
        /// <param name="PreserveConnection">
        /// Define whether the connection will be gettting closed after opening.
        /// </param>
        /// <returns>
        /// IDataReader
        /// </returns>
        private IDataReader ExecuteReader(string ExecuteSQL, bool PreserveConnection)
        {
            // The caller must close the returned reader. With PreserveConnection true, the
            // connection stays open after the reader closes. With false,
            // CommandBehavior.CloseConnection makes closing the reader also close the connection.
            // Every caller in this class passes true.
            IDbCommand cmd = _Database.GetCommand();
            cmd.CommandText = ExecuteSQL;
            cmd.Connection = _Database.GetConnection();

            _Database.OpenConnection();

            IDataReader rd;
            try
            {
                if (PreserveConnection)
                {
                    rd = cmd.ExecuteReader();
                }
                else
                {
                    rd = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                }
                
                return rd;
            }
            catch (Exception ex)
            {
                // Only failures while starting the reader are wrapped here. Errors during later
                // Read calls surface in the caller.
                throw new Exception(_ResManager.GetString("String7", BLShared.CurrentUICulture), ex);
            }

        }        

        /// <summary>
        /// Verify whether a table exists or not.
        /// </summary>
        /// <param name="_TableName">
        /// Name of the table to verify for existance.
        /// </param>
        /// <returns>
        /// Success or Failure
        /// </returns>
        public bool TableExist(string _TableName)
        {
            try
            {
                // Only SQLite is inspected, and any other database type reports false. Single
                // quotes in the name are doubled so they stay inside the SQL literal, and a null
                // name becomes an empty string that matches no table. For example,
                // TableExist("pc_information") returns true exactly when sqlite_master lists a
                // table of that name.
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    bool dataCheck = false;
                    IDataReader rd;

                    rd = this.ExecuteReader("SELECT name FROM sqlite_master WHERE type='table' AND name='" +
                                            (_TableName ?? string.Empty).Replace("'", "''") + "';", true);
                    //if we have data check will be true, otherwise the table does not exist
                    if (rd.Read())
                    {
                        dataCheck = true;
                    }
                    rd.Close();

                    return dataCheck;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "TableExist()");
            }
        }

        /// <summary>
        /// Creates new tables on the loaded SQLite database for an export to a GARRALIA250 or GARRALIA340.
        /// </summary>
        /// <returns>
        /// Success or Failure
        /// </returns>
        public bool CreateExportObjects()
        {
            // The schema script is an embedded resource. It runs as one command text, so every
            // statement in it executes in a single ExecuteNonQuery call.
            string garraliaSql = Properties.Resources.garralia280_sql_script;

            // concatenate the strings
            System.Text.StringBuilder SQL = new System.Text.StringBuilder();
            SQL.Append(garraliaSql);
            
            try
            {
                IDbCommand cmd = _Database.GetCommand();
                cmd.CommandText = SQL.ToString();
                cmd.Connection = _Database.GetConnection();
               
                _Database.OpenConnection();
                
                cmd.ExecuteNonQuery();
                return true;
                
            }
            catch (Exception e)
            {
                // The failure is logged with the driver message and rethrown unchanged. The
                // finally block still closes the connection.
                Log.Instance.LogMsg("Fail to create SQLite tables." + e.Message, Log.Level.Error);
                throw e;
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Get the dowloaded category ids.
        /// </summary>
        public List<string> CategoryIDs
        {
            // PC-side category ids, stored as strings, of categories that received at least one
            // restored measurement; the list is also handed to MergeEntireDatabase. This class
            // never clears it, so ids build up across repeated imports on the same instance.
            get { return _CategoryIDs; }
        }

        /// <summary>
        /// Helper function to identify whether the loaded database is new GARRALIA340/UASLite database.
        /// </summary>
        /// <returns>
        /// Success/Faliure
        /// </returns>
        private bool IsNewGARRALIA340UASLite()
        {
            try
            {
                // Depends on BLShared.PcInformationFromDeviceDB having been filled first, which
                // ImportData does just before calling this. The UASLITE id is accepted at once.
                // The UAS id triggers the structural check below, and any other id returns false.
                if (BLShared.PcInformationFromDeviceDB.SoftwareID == GARRALIA.SharedClasses.Enums.SoftwareId.UASLITE)               //Indication of new Database
                {
                    return true;
                }
                else if (BLShared.PcInformationFromDeviceDB.SoftwareID == GARRALIA.SharedClasses.Enums.SoftwareId.UAS)    //Indication of Existing GARRALIA340 Database
                {
                    IDataReader rd = null;
                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        int DatabaseCount = 0;
                        string sDatabaseName = string.Empty;

                        //Get List of databases
                        rd = this.ExecuteReader("SELECT node_name FROM tbl_mast_nodes WHERE node_key=0;", true);

                        while (rd.Read())
                        {
                            if (DatabaseCount == 0)
                            {
                                sDatabaseName = rd["node_name"].ToString();
                            }

                            DatabaseCount++;
                        }
                        rd.Close();

                        //Get The Number of Measuring Points
                        rd = this.ExecuteReader("SELECT COUNT(*) FROM tbl_mast_nodes n1" + Environment.NewLine +
                                                "LEFT JOIN tbl_mast_nodes n2 " +
                                                "ON n1.node_parentid = n2.node_id " +
                                                "WHERE n1.node_key=1" +
                                                " AND n2.node_key=1;", true);

                        // Starting at -1 means that if the count query returns no row at all, the
                        // test below fails.
                        int MeasuringPointCount = -1;

                        if (rd.Read())
                        {
                            MeasuringPointCount = Convert.ToInt32(rd[0].ToString());
                        }
                        rd.Close();

                        // Accepted only with exactly one root, zero nested rows, and a root name
                        // equal to uaslite in any letter case. For example, one root named UASLite
                        // with a count of 0 gives true, while two roots give false and log the
                        // warning below.
                        bool isGARRALIA340UASL = (MeasuringPointCount == 0) && (DatabaseCount == 1) && (sDatabaseName.ToLower() == "uaslite");

                        if (!isGARRALIA340UASL) //Database was not imported
                        {
                            Log.Instance.LogMsg(String.Format("!! Check if it is UASLite database. Nb asset: {0}. Nb database: {1}. Database name: {2}",
                                MeasuringPointCount, DatabaseCount, sDatabaseName), Log.Level.Warning);
                        }

                        return isGARRALIA340UASL;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any error is rethrown with its message, including a null
                // PcInformationFromDeviceDB, which fails on the first comparison.
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "IsNewGARRALIA340UASLite()");
            }
        }
        /// <summary>
        /// Import the data from the OPENED GARRALIA340/UASLite database (should be on DAShared) to PC database.
        /// </summary>
        /// <returns>
        /// Sucees/Failure
        /// </returns>
        /// <remarks>
        /// The open connection (GARRALIA340/UASLite) will be closed in this function.
        /// Before calling this function register the new database with DAShared.ReRegisterSQLHelper("SQLite").
        /// During the import operation, the data base will be changed with the one GARRALIA340/UASLite and will be 
        /// reverted back finally to the original database.
        /// </remarks>
        public bool ImportData()
        {
            // Stays null until the PC transaction has begun, so the finally block disposes a
            // transaction only if one was actually started.
            IDbTransaction trans = null;
            try
            {
                Log.Instance.LogMsg("=========== Download from GARRALIA340 started. ===========",Log.Level.Verbose);
                // The error flag and statistics text are reset for each run. _Counter and
                // p_progressValue are not reset, so they carry over from earlier calls on the same
                // instance.
                _ErrorsWarnings = false;
                _OperationStatistics = string.Empty;
                // NodeIDs and GreaseTypeIDs start empty and go to MergeEntireDatabase.
                // RestoreMeasurements then looks up device category ids in NodeIDs by their string
                // form, so the merge has to run first.
                Hashtable NodeIDs = new Hashtable();
                Hashtable GreaseTypeIDs = new Hashtable();

                NodeBusinessLogic NodeBLO = null;
                MeasurementBusinessLogic MeasureBLO = null;

                p_progressString = _ResManager.GetString("String20", BLShared.CurrentUICulture);
                // Each import step adds 10 to the progress value. A complete successful ImportData
                // adds 110 in total, across eleven steps.
                p_progressValue += 10;
                List<DatabaseNode> Databases = new List<DatabaseNode>();
                List<UltraWave_Suite.Operator.Operator> Operators = new List<UltraWave_Suite.Operator.Operator>();
                List<MeasurementNode> Categories = new List<MeasurementNode>();
                DatabaseNode SelectedDB = null;
 
                // The software id read here is what IsNewGARRALIA340UASLite checks.
                BLShared.PcInformationFromDeviceDB = GetPCInformationFromDeviceDB();  //Reading GARRALIA340's PC Information

                BLShared.DbInformationFromDeviceDB = new DbInformation();
                // The device's database version is taken from the SQLiteVersion field of its PC
                // information, not read from a table of its own.
                BLShared.DbInformationFromDeviceDB.DatabaseVersion = BLShared.PcInformationFromDeviceDB.SQLiteVersion ;

                //Check if it is GARRALIA340 database
                if (!IsNewGARRALIA340UASLite())
                {
                    // The file is rejected before anything is read from it or written to the PC
                    // database.
                    throw new GARRALIAException(_ResManager.GetString("String23",
                                                                 BLShared.CurrentUICulture),
                                           "DeviceDataAccess", "ImportData()");
                }

                List<MeasurementBase> MesList = new List<MeasurementBase>();

                #region Get All Existing Category Node ids 
                // This will be used while bulk import operations.
                // This will avoid extra database hit while merging the tree.
                
                p_progressString = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                p_progressValue += 10;

                NodeBLO = new NodeBusinessLogic();

                Log.Instance.LogMsg("Reading measurementnodes from PC database",Log.Level.Verbose);
              
                #endregion Get All Existing Category Node ids

                #region Change Database To GARRALIA340

                // This is read while the PC database is still registered. The variable is
                // reassigned from the device file further down.
                Categories = NodeBLO.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));

                NodeBLO.RootParentID();
                // From this point on, every business-logic call reads from the device file until
                // RegisterOriginalDatabase is called again.
                DAShared.RegisterDatabase(_Database, true);
                Log.Instance.LogMsg("changed the data base type to GARRALIA340",Log.Level.Verbose);
                
                p_progressString = _ResManager.GetString("String22", BLShared.CurrentUICulture);
                p_progressValue += 10;
                #endregion Change Database To GARRALIA340

                // Fills opList from the device logbook while the device file is registered.
                // GetOpID relies on this ordered list.
                RetrieveLogRecords();
                
                #region Get Databases From GARRALIA Db (GARRALIA340/UASLite)
                
                NodeBLO = new NodeBusinessLogic();
                Databases = NodeBLO.RetrieveDatabases(false);

                // With no database node, the original database is restored and false is returned
                // without an exception. No transaction exists yet, and the finally block still
                // closes the connection and re-registers the original database.
                if (Databases.Count == 0)
                {
                    DAShared.RegisterOriginalDatabase();
                    Log.Instance.LogMsg("no databasenodes exists in GARRALIA340 database. exit from import",Log.Level.Verbose);

                    return false;
                }
                #endregion Get Databases From GARRALIA (GARRALIA340/UASLite)

                #region Get Selected Database,Measuring Points,Assets
                //We need to download the last active tree-structure. we call the tree-structure as database.
                p_progressString = _ResManager.GetString("String24", BLShared.CurrentUICulture);
                p_progressValue += 10;

                Log.Instance.LogMsg("Reading tree structure from GARRALIA340 database.",Log.Level.Verbose);
                // Only the first database node returned is imported. Any further trees in the
                // device file are ignored.
                SelectedDB = NodeBLO.RetrieveEntireDatabase(Convert.ToInt32(Databases[0].NodeID),
                                                            false,
                                                            false, true,false);

                if (SelectedDB == null)
                {
                    throw new GARRALIAException(_ResManager.GetString("String25",
                                                                 BLShared.CurrentUICulture) + Databases[0].NodeID.ToString() +
                                           _ResManager.GetString("String26",
                                                                 BLShared.CurrentUICulture) + Databases[0].NodeName,
                                           "DeviceDataAccess", "ImportData()");
                }


                #region Get Measurement IDs

                p_progressString = _ResManager.GetString("String27", BLShared.CurrentUICulture);
                p_progressValue += 10;
                Log.Instance.LogMsg("Reading measurementnodes from GARRALIA340 database",Log.Level.Verbose);

                // Replaces the PC-side list with the device categories of the selected tree. These
                // ids are device ids until they are remapped through NodeIDs.
                Categories = NodeBLO.RetrieveAllCategories(Convert.ToInt32(SelectedDB.NodeID), false);
                
                #endregion Get Measurement IDs

                #endregion Get Selected Database,Measuring Points,Assets

                #region Get Operators From Selected Db

                p_progressString = _ResManager.GetString("String12", BLShared.CurrentUICulture);
                p_progressValue += 10;
                UltraWave_Suite.Operator.OperatorBusinessLogic OperatorBLO;
                OperatorBLO = new UltraWave_Suite.Operator.OperatorBusinessLogic();

                Log.Instance.LogMsg("Reading operators from GARRALIA340 database",Log.Level.Verbose);
                Operators = OperatorBLO.RetrieveOperators(false,true);
                p_progressString = _ResManager.GetString("String14", BLShared.CurrentUICulture);
                p_progressValue += 10;

                // The operators are attached to the tree object so that MergeEntireDatabase
                // receives them together with the nodes.
                SelectedDB.Operators = Operators;

                #endregion Get Operators From Selected Db
                
                #region Check For Measurements Have Sensors With Valid Soft IDs

                p_progressString = _ResManager.GetString("String28", BLShared.CurrentUICulture);
                p_progressValue += 10;

                string errStatus = string.Empty;

                List<MeasurementNode> NodeToRemove = new List<MeasurementNode>();

                //Find node which measure without sensor
                for (int counter = 0; counter < Categories.Count; counter++)
                {
                    // A category without detail or without a sensor is collected for removal. All
                    // messages are joined and logged once as a single error.
                    if (Categories[counter].CategoryDetail == null || Categories[counter].CategoryDetail.CategorySensor == null)
                    {
                        errStatus += _ResManager.GetString("String29", BLShared.CurrentUICulture).Replace("\\n", "\n") + Categories[counter].ToString();
                        NodeToRemove.Add(Categories[counter]);
                    }
                }

                if (errStatus != string.Empty)
                {
                    Log.Instance.LogMsg(errStatus, Log.Level.Error);
                }

                //Remove the node which measure without sensor
                for (int counter = 0; counter < NodeToRemove.Count; counter++)
                {
                    Categories.Remove(NodeToRemove[counter]);
                }
                          
                #endregion Check For Measurements Have Sensors With Valid Soft IDs

                #region Get Measurements

                Log.Instance.LogMsg("Reading measurement data from GARRALIA340 database.",Log.Level.Verbose);

                for (int counter = 0; counter < Categories.Count; counter++)
                {
                    
                    // One business-logic object per category. All measurements are gathered into
                    // MesList before anything is written, so no PC write happens while the device
                    // file is registered.
                    MeasureBLO = new MeasurementBusinessLogic(Convert.ToInt32(Categories[counter].NodeID));

                    //Get the measurements from the GARRALIA340.
                    MesList.AddRange(MeasureBLO.RetrieveMeasurements(false, false, false, false));

                }

                // Attach the wave file for the extended sensor
                List<MeasurementBase> Dynamics = MesList.FindAll(delegate(MeasurementBase Mes) { return Mes.Sensor.IsExtended; });
                AttachWavefiles(Dynamics);               

                #endregion Get Measurements

                p_progressString = _ResManager.GetString("String31", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // The device connection is closed and the PC database is re-registered before
                // BeginTransaction. This makes the transaction belong to the PC database, not to
                // the device file.
                _Database.CloseConnection();

                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("changed the database to PC database.", Log.Level.Verbose);

                //change the PC database instance to DAShared Singleton instance
                //start a transaction block on the PC database. Complete the transaction after the success of all tables insert/update.
                DAShared.GetDatabase().BeginTransaction();
                // The transaction object is kept so MergeEntireDatabase can enlist in it and the
                // finally block can dispose it.
                trans = DAShared.GetDatabase().CurrentTransaction;
                Log.Instance.LogMsg("initilize transaction block with PC database.", Log.Level.Verbose);
                
                p_progressString = _ResManager.GetString("String32", BLShared.CurrentUICulture);
                p_progressValue += 10;

                #region Restore Entire Tree in Bulk
                
                NodeBLO = new NodeBusinessLogic();

                Log.Instance.LogMsg("merging GARRALIA340 tree structure with PC database.",Log.Level.Verbose);
                // Writes the device tree into the PC database inside the transaction. It receives
                // the mapping tables, the statistics counter and _CategoryIDs.
                NodeBLO.MergeEntireDatabase(SelectedDB, NodeIDs, GreaseTypeIDs, trans, _Counter, _CategoryIDs);

                #endregion Restore Entire Tree in Bulk

                #region Restoring Measurements
                int measureCount = 0;
                Log.Instance.LogMsg("restoring measurement data.",Log.Level.Verbose);
                #region Restore Non Ultrasound Measurements

                // GreaseTypeIDs goes into RestoreMeasurements' third parameter. That method
                // consumes MesList, so the list is empty afterwards.
                RestoreMeasurements(MesList, NodeIDs, GreaseTypeIDs,ref measureCount);
                _Counter.NewMeasurements = measureCount;
                
                #endregion Restore Non Ultrasound Measurements

                #endregion Restoring Measurements

                // The commit happens only after the tree and every measurement have been written.
                // An exception anywhere before it ends in the rollback in the catch block.
                DAShared.GetDatabase().CommitTransaction();
                Log.Instance.LogMsg("transaction block comitted with PC database.",Log.Level.Verbose);

                p_progressString = _ResManager.GetString("String33", BLShared.CurrentUICulture);
                p_progressValue += 10;

                Log.Instance.LogMsg("GARRALIA340 download completted.",Log.Level.Verbose);

                // The field is overwritten with the localized completion text. The Statistics
                // getter appends the counters when it is read.
                _OperationStatistics = _ResManager.GetString("String34", BLShared.CurrentUICulture).Replace("\\n", "\n");
                return true;
            }
            catch (Exception ex)
            {
                // Rollback is called on every failure, including failures that happen before
                // BeginTransaction. The persistence cache is then cleared, and the error is
                // rethrown as a GARRALIAException that carries only the original message.
                DAShared.GetDatabase().RollBackTransaction();
                PersistenceFacade.GetInstance.ClearCache();

                Log.Instance.LogMsg("transaction block rollbacked with PC database.", Log.Level.Verbose);
                Log.Instance.LogMsg("GARRALIA340 download failed.",Log.Level.Verbose);
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "ImportData()");
            }
            finally
            {
                // Runs after success, after the early false return, and after failures alike, so
                // the original database is always registered again when the method ends.
                if (trans != null)
                {
                    trans.Dispose();
                }
                _Database.CloseConnection();
                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("=========== Download from GARRALIA340 end. ===========", Log.Level.Verbose);
            }
            
        }

        /// <summary>
        /// Attach the wave files to the dynamic measurements, if and only if the dynamic sensor supports the wave file.
        /// </summary>
        /// <param name="Dynamics">
        /// Extended measurements(Ultrasound measurements only)
        /// </param>
        private void AttachWavefiles(List<MeasurementBase> Dynamics)
        {
            try
            {
                // The loop picks the measurement type from the sensor group. A failed cast skips
                // that entry, and any group other than the two extended ones is logged as an
                // error. An exception stops the loop but is swallowed, so the import goes on with
                // the remaining measurements lacking wave files, and the warning flag is set.
                Log.Instance.LogMsg("Needs to overwrite. consider all the available dynamic measurements. No of measures - " + Dynamics.Count.ToString(),
                                    Log.Level.Verbose);

                for (int counter = 0; counter < Dynamics.Count; counter++)
                {
                    #region Extended Sensor

                    if (Dynamics[counter].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended )
                    {
                        ExtendedMeasurement Dynamic = Dynamics[counter] as ExtendedMeasurement;

                        if (Dynamic == null)
                            continue;

                        // The counter is zero-based. The first of five files reports 0 of 5, and
                        // the last reports 4 of 5.
                        p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture), counter,
                                                         Dynamics.Count);
                        //Download the wave file for the dynamic reading
                        Dynamic.AttachedWaveFile = GetWaveFile(Convert.ToInt32(Dynamic.CategoryID), Convert.ToInt32(Dynamic.MeasurementID));
                       
                        if (Dynamic.AttachedWaveFile == null)
                        {
                            //Log the info
                            string LogInfo = "Measurement does not have a wave file or file download failed. \n";
                            LogInfo += Dynamic.ToString();
                            Log.Instance.LogMsg(LogInfo, Log.Level.Verbose);
                        }
                    }

                    #endregion Extended Sensor

                     #region Accelerometer Sensor

                    else if (Dynamics[counter].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        AcceleroDynamicMeasurement Dynamic = Dynamics[counter] as AcceleroDynamicMeasurement;

                        if (Dynamic == null)
                            continue;

                        p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture), counter, Dynamics.Count);
                        //Download the wave file for the dynamic reading
                        Dynamic.AttachedWaveFile = GetWaveFile(Convert.ToInt32(Dynamic.CategoryID), Convert.ToInt32(Dynamic.MeasurementID));

                        if (Dynamic.AttachedWaveFile == null)
                        {
                            //Log the info
                            string LogInfo = "Measurement does not have a wave file or file download failed. \n";
                            LogInfo += Dynamic.ToString();
                            Log.Instance.LogMsg(LogInfo, Log.Level.Verbose);
                        }
                    }

                    #endregion Accelerometer Sensor
                    else
                    {
                        string LogInfo = "Non dynamic measurement found in the dynamic measurement list. \n";
                        LogInfo += Dynamics[counter].ToString();
                        Log.Instance.LogMsg(LogInfo, Log.Level.Error);
                    }
                }
            }
            catch (Exception Ex)
            {
                _ErrorsWarnings = true;
                string LogInfo = "Error occured while trying to attach the wave file.\n";
                LogInfo += Ex.Message;

                Log.Instance.LogMsg(LogInfo, Log.Level.Error);
            }
        }
      
        private WaveFile GetWaveFile(int NodeID, int MeasurementID)
        {
            IDataReader rd = null;
            WaveFile Wave = null;
            string remoteFileName = string.Empty;

            // Every call deletes and recreates _WaveFileFolder. Each download also writes to the
            // same transfer.wav path, overwriting the previous file.
            if (!Directory.Exists(_DataFolder))
                Directory.CreateDirectory(_DataFolder);

            // remove the old temp folder if it exists
            if (Directory.Exists(_WaveFileFolder))
                Directory.Delete(_WaveFileFolder, true);
            // create a new temp folder
            Directory.CreateDirectory(_WaveFileFolder);

            string tempFile = BLShared.GetUASDataFolder() + "\\WaveFiles\\transfer.wav";

            try
            {
                // Both ids are integers, so formatting them into the SQL cannot break the literal.
                // Only the first matching row is used.
                _sSQL = string.Format("select wave_name from tbl_trans_wavefiles where node_id={0} and mes_id={1};",
                         NodeID, MeasurementID);

                rd = ExecuteReader(_sSQL, true);

                if (rd.Read())
                {
                    string waveName = rd["wave_name"].ToString();

                    // An GARRALIA340 stores its recordings in the records folder on its card. The
                    // emulator keeps them in a records subfolder of its own path.
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA340)
                    {
                        if (BLShared.GARRALIADeviceEmulator)
                        {
                            remoteFileName = BLShared.GetDeviceEmulatorPath() + "\\records\\";
                        }
                        else
                        {
                            remoteFileName = "/mnt/media/card/records/";
                        }
                    }
                    else
                    {
                        if (BLShared.GARRALIADeviceEmulator)
                        {
                            remoteFileName = BLShared.GetDeviceEmulatorPath() + "\\records\\";
                            waveName = Path.GetFileName(waveName);
                        }
                    }

                    remoteFileName += waveName;
                }

                rd.Close();

                // An empty remote name means there was no row, so the method returns null without
                // starting any transfer.
                if (remoteFileName != string.Empty)
                {
                    bool bSuccess = false;
                    if (!BLShared.GARRALIADeviceEmulator)
                    {
                        // The transfer runs in a modal dialog that reports its outcome through
                        // p_result. The three transfer callbacks drive the sub-progress bar while
                        // it runs.
                        TransferForm Ft = new TransferForm(_DeviceIPAddress, true, new FileTransferEvent(sshCp_OnTransferStart),
                                                           new FileTransferEvent(sshCp_OnTransferProgress),
                                                           new FileTransferEvent(sshCp_OnTransferEnd));
                        Ft.AddDownloadScpFile(tempFile, remoteFileName);
                        Ft.ShowDialog();

                        Ft.ClearFiles();

                        bSuccess = Ft.p_result;
                    }
                    else
                    {
                        // The emulator copy overwrites any existing transfer file. A missing
                        // source throws, which the catch below turns into a null return.
                        File.Copy(remoteFileName, tempFile, true);
                        bSuccess = true;
                    }
                    
                    if (bSuccess)
                    {
                        string localFilePath = tempFile;
                        //Check the file size
                        if (File.Exists(localFilePath) && new FileInfo(localFilePath).Length > 0)
                        {
                            Wave = new WaveFile(localFilePath, NodeID, true);
                            // The measurement id is stored on the wave so it stays tied to its
                            // reading.
                            Wave.MeasurementID = MeasurementID;
                            Log.Instance.LogMsg("Wave file read sucessfully from GARRALIA340. Info - " + Wave.ToString(),
                                                Log.Level.Verbose);
                        }
                    }
                }

                return Wave;
            }
            catch (Exception ex)
            {
                // This overload never throws. Any failure is logged, sets the warning flag, and
                // returns null.
                _ErrorsWarnings = true;
                string LogInfo = "Error occured while trying to download the wavefile for Measurement Node ID - " +
                                 NodeID.ToString() + " Measurement ID - " + MeasurementID.ToString() + ".\n";
                LogInfo += ex.Message;

                Log.Instance.LogMsg(LogInfo, Log.Level.Error);

                return null;
            }
            
        }
        
        /// <summary>
        /// Restore the measurements from the GARRALIA340 to the PC db.
        /// </summary>
        /// <param name="MesList">
        /// GARRALIA340's Measures.
        /// </param>
        /// <param name="NodeIDs">
        /// Node Mapping Ids
        /// </param>
        private void RestoreMeasurements(List<MeasurementBase> MesList, Hashtable NodeIDs, Hashtable OperatorIDs,
                                         ref int _iMeasureCount)
        {
            try
            {
                OperatorBusinessLogic OperatorBLO = new OperatorBusinessLogic();
                string Status = string.Empty;

                // The loop always works on the head of the list and removes it, so the caller's
                // list ends up empty. A measurement whose category id is missing from NodeIDs is
                // not restored. It is reported in Status and logged once after the loop.
                while (MesList.Count > 0) 
                {
                    if (NodeIDs.ContainsKey(MesList[0].CategoryID.ToString()))
                    {
                        // Replaces the device category id with the PC id from the merge. For
                        // example, with NodeIDs mapping "12" to 305, a measurement with CategoryID
                        // 12 becomes 305, and so does its attached wave file's CategoryID below.
                        MesList[0].CategoryID = Convert.ToInt32(NodeIDs[MesList[0].CategoryID.ToString()]);

                        #region Set Wave File Category ID

                        if (MesList[0].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended )
                        {
                            ExtendedMeasurement Mes = MesList[0] as ExtendedMeasurement;

                            if (Mes != null)
                            {
                                if (Mes.AttachedWaveFile != null)
                                {
                                    Mes.AttachedWaveFile.CategoryID = MesList[0].CategoryID;
                                }
                            }
                        }
                        else if (MesList[0].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            AcceleroDynamicMeasurement Mes = MesList[0] as AcceleroDynamicMeasurement;

                            if (Mes != null)
                            {
                                if (Mes.AttachedWaveFile != null)
                                {
                                    Mes.AttachedWaveFile.CategoryID = MesList[0].CategoryID;
                                }
                            }
                        }
                        #endregion Set Wave File Category ID

                        MeasurementBusinessLogic MeasureBLO =
                            new MeasurementBusinessLogic(Convert.ToInt32(MesList[0].CategoryID));

                        // Every measurement restored here gets the default operator, fetched again
                        // for each one, not cached in _DefaultOperator.
                        MesList[0].Operator = OperatorBLO.RetrieveDefaultOperator();

                        if (MesList[0].Operator != null)
                        {
                            string LogInfo = "Measurement attched with a operator. \n" + MesList[0].ToString() + "\n" +
                                             MesList[0].Operator.ToString();
                            Log.Instance.LogMsg(LogInfo, Log.Level.Verbose);
                        }
                        else
                        {
                            string LogInfo = "Operator not found for the measurement. \n" + MesList[0].ToString();
                            Log.Instance.LogMsg(LogInfo, Log.Level.Error);
                        }

                        MesList[0].IsManuallyEntered = false;
                        //Restore The Measurement
                        if (MeasureBLO.RestoreMeasurement(MesList[0], true))
                        {
                            _iMeasureCount++;
                            if (_CategoryIDs.IndexOf(MesList[0].CategoryID.ToString()) < 0)
                            {
                                _CategoryIDs.Add(MesList[0].CategoryID.ToString());
                            }
                            Log.Instance.LogMsg("Restore sucessfull. \n" + MesList[0].ToString(), Log.Level.Verbose);
                        }
                        else
                        {
                            _ErrorsWarnings = true;
                            Log.Instance.LogMsg("Restore is not sucessfull. \n" + MesList[0].ToString(),
                                                Log.Level.Verbose);
                        }


                        // The measurement is removed only after its restore attempt, so an
                        // exception thrown by the restore leaves it at the head of the list.
                        MesList.Remove(MesList[0]);

                        GC.Collect();
                    }
                    else
                    {
                        _ErrorsWarnings = true;
                        Status += string.Format("Mapping id not found for CategoryID {0} in the measurement id={1}, RMS={2}, Value={3}, Date={4} \n"
                               , MesList[0].CategoryID, MesList[0].MeasurementID, MesList[0].MeasuredPrimeValue, MesList[0].MeasuredPrimeValue,
                               MesList[0].MeasuredDateTime);
                        MesList.Remove(MesList[0]);
                    }
                }

                if(Status != string.Empty)
                {
                    Log.Instance.LogMsg(Status, Log.Level.Error);
                }
                
                return;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess",
                                       "RestoreMeasurements(List<Measurement.MeasurementBase> MesList, Hashtable NodeIDs)");
            }
        }

        /// <summary>
        /// Export data from the PC database to an GARRALIA340.
        /// </summary>
        /// <returns>
        /// Success/Failure
        /// </returns>
        /// <remarks>
        /// Before calling this method register the new db (SQLite) using DAShared.ReRegisterSQLHelper("SQLite").
        /// The connection (SQLite) will be closed in this function.
        /// </remarks>
        public bool ExportData()
        {
            // The method reads everything it needs from the PC database first: sensors, the tree,
            // categories, last measurements and operators. Only then does it register the device
            // file and write into it, all inside one TransactionScope.
            try
            {
                p_progressString = _ResManager.GetString("String8", BLShared.CurrentUICulture);
                Log.Instance.LogMsg("=========== Upload to GARRALIA340 started. ===========", Log.Level.Verbose);
                Log.Instance.LogMsg("Export to sqlite DB started.",Log.Level.Verbose);
                

                NodeBusinessLogic NodeBLO = null;
                SensorBusinessLogic SensorBLO = null;
                UltraWave_Suite.Operator.OperatorBusinessLogic OperatorBLO = null;
                List<string> MesCategory = new List<string>();
                List<UltraWave_Suite.Operator.Operator> Operators = new List<UltraWave_Suite.Operator.Operator>();
                List<MeasurementBase> LastMeasures = null;
                List<MeasurementNode> Categories = new List<MeasurementNode>();
                List<SensorGroup> SensorGroups = new List<SensorGroup>();

                DatabaseNode CurrentDB = null;



                #region Validate Input

                // Without an active tree the method throws before touching the device file.
                if (BLShared.CurrentDatabaseID == null)
                {
                    Log.Instance.LogMsg("No active tree-structure to upload.",Log.Level.Warning);
                    throw new GARRALIAException(_ResManager.GetString("String9",BLShared.CurrentUICulture),
                                           "DeviceDataAccess","ExportData()");
                }

                #region Get All Sensor Groups, Sensors
                p_progressString = _ResManager.GetString("String10", BLShared.CurrentUICulture);
                p_progressValue += 10;
                SensorBLO = new SensorBusinessLogic();
                SensorGroups = SensorBLO.RetrieveAllSensorGroupsWithSensors();

                #endregion Get All Sensor Groups, Sensors
                #region Get All Nodes Except Categories
                NodeBLO = new NodeBusinessLogic();

                // The node counter feeds the sub-progress bar while the tree loads. The bar's
                // maximum is the number of node ids, and the bar is hidden again right after the
                // load.
                NodeBLO.NodeCounterDelegate += new NodeInsertUpdateCounter(p_NodeCounter);
                MesCategory = NodeBLO.RetrieveNodeIDs(Convert.ToInt32(BLShared.CurrentDatabaseID));
                string SubprogressString = _ResManager.GetString("String58", BLShared.CurrentUICulture);
                InitSubPragressbar(SubprogressString, MesCategory.Count);
                CurrentDB = NodeBLO.RetrieveEntireDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
                HideSubProgressBar();

                #endregion Get All Nodes Except Categories
                #region Get All Categories
                p_progressString = _ResManager.GetString("String11", BLShared.CurrentUICulture);
                p_progressValue += 10;
                Categories = NodeBLO.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));
                // Last measurements are read now, while the PC database is registered. They are
                // written to the device file later, inside the scope.
                LastMeasures = GetLastMeasurement(Categories);
                #endregion Get All Categories
                #region Get All Operators
                p_progressString = _ResManager.GetString("String12", BLShared.CurrentUICulture);
                p_progressValue += 10;
                OperatorBLO = new UltraWave_Suite.Operator.OperatorBusinessLogic();
                // Only operators attached to this tree are exported. When there are none, the
                // default operator is added; this instance loads it only once.
                Operators = OperatorBLO.RetrieveAttachedOperators(Convert.ToInt32(BLShared.CurrentDatabaseID), true);
                if (Operators.Count == 0)
                {
                    Log.Instance.LogMsg(string.Format("No operator(s) attached with current tree-structure. id - {0}",
                                                     BLShared.CurrentDatabaseID), Log.Level.Warning);
                    if (_DefaultOperator == null)
                    {
                        Log.Instance.LogMsg(_ResManager.GetString("String13",BLShared.CurrentUICulture), Log.Level.Verbose);
                        _DefaultOperator = OperatorBLO.RetrieveDefaultOperator();
                    }
                    Operators.Add(_DefaultOperator);
                    Log.Instance.LogMsg("default operator is added to the operator list.",Log.Level.Warning);
                }
                #endregion Get All Operators

                #endregion Validate Input
                
                //change the SQLite Instance to DAShared singleton instance.
                DAShared.RegisterDatabase(_Database, true);

                DateTime dt1 = DateTime.Now;
                Log.Instance.LogMsg("Export Start at - " + dt1.ToString(),Log.Level.Verbose);
               
                #region Insert Data To Device

                // With this flag set, ExecuteSQL leaves the connection open between statements
                // inside the scope. The finally block clears it again even if the export fails.
                _Database.TransactionScopeEnabled = true;
                // RequiresNew starts a fresh ambient transaction regardless of the caller's.
                // Leaving the using block without reaching Complete rolls back all enlisted
                // writes.
                using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.RequiresNew))
                {
                    /*  ****  All database activities here.  ****  */

                    SensorBLO = new SensorBusinessLogic();
                    OperatorBLO = new UltraWave_Suite.Operator.OperatorBusinessLogic();
                    NodeBLO = new NodeBusinessLogic();

                    #region Retrive Sensor Count
                    // Counts every sensor across all groups to size the sub-progress bar. For
                    // example, groups with 3 and 4 sensors give a maximum of 7.
                    int count = 0;
                    for (int counter1 = 0; counter1 < SensorGroups.Count; counter1++)
                    {
                        for (int counter2 = 0; counter2 < SensorGroups[counter1].Sensors.Count; counter2++)
                        {
                            count++;
                        }
                    }
                    #endregion Retrive Sensor Count
                    #region Save Sensors And Groups
                    p_progressString = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    SubprogressString = _ResManager.GetString("String15", BLShared.CurrentUICulture);
                    SensorBLO.SensorCounterDelegate+=new SensorInsertConuterDelegate(p_SensorCounter);
                    InitSubPragressbar(SubprogressString, count);
                    // Written to the device file, since the device database is registered at this
                    // point. The sensor counter handler moves the sub-progress bar.
                    SensorBLO.SaveSensorsWithGroups(SensorGroups, true);
                    HideSubProgressBar();
                    #endregion Save Sensors And Groups
                    #region Save Operators
                    p_progressString = _ResManager.GetString("String17", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    for (int counter = 0; counter < Operators.Count; counter++)
                    {
                        OperatorBLO.SaveOperatorOnly(Operators[counter], true);
                    }
                    // The statistic is the number of operators sent, not the number actually
                    // inserted.
                    _Counter.NewOperators = Operators.Count;

                    #endregion Save Operators
                    #region Save Nodes
                    p_progressString = _ResManager.GetString("String18", BLShared.CurrentUICulture);
                    p_progressValue += 10;
                    NodeBLO.NodeCounterDelegate+=new NodeInsertUpdateCounter(p_NodeCounter);
                    SubprogressString = _ResManager.GetString("String59", BLShared.CurrentUICulture);
                    InitSubPragressbar(SubprogressString, MesCategory.Count);
                    int newDBs = 0;
                    // newDBs is filled through ref and reported as the count of new categories.
                    NodeBLO.SaveEntireDatabase(CurrentDB, false, true, ref newDBs);
                    HideSubProgressBar();
                    _Counter.NewCategories = newDBs;
                    #endregion Save Nodes
                    #region Save PC Information
                    // Runs inside the scope, so the PC information row is committed or rolled back
                    // together with the rest of the export.
                    UploadPcInformation();
                    #endregion Save PC Information
                    //Save Last Measurement                    
                    p_progressString = _ResManager.GetString("String74", BLShared.CurrentUICulture);
                    p_progressValue += 10;

                    SaveLastMeasurement(LastMeasures);

                    // Counts every collected last-measurement entry.
                    _Counter.NewMeasurements = LastMeasures.Count;

                    // Complete comes last, so the export is committed only when every write above
                    // has returned.
                    ts.Complete();
                }

                // The flag is reset before the original database is re-registered. The finally
                // block resets it again for the failure path.
                _Database.TransactionScopeEnabled = false;

                DateTime dt2 = DateTime.Now;
                Log.Instance.LogMsg("Export End at - " + dt2.ToString(),Log.Level.Verbose);
                TimeSpan timeDiff = dt2.Subtract(dt1);
                Log.Instance.LogMsg("Total Seconds took for Export - " + timeDiff.TotalSeconds,Log.Level.Verbose);

                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("GARRALIA340 upload completted.",Log.Level.Verbose);
                return true;



                #endregion Insert Data To Device
            }
            catch (Exception Ex)
            {
                // Errors are rethrown as GARRALIAException carrying only the message. The finally
                // block still closes the connection and restores the original database.
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess", "ExportData()");
            }
            finally
            {
                _Database.TransactionScopeEnabled = false;
                _Database.CloseConnection();
                DAShared.RegisterOriginalDatabase();
            }
        }

        /// <summary>
        /// Get the last measurement of every category.
        /// </summary>
        /// <param name="_Categories"></param>
        /// <returns></returns>
        private List<MeasurementBase> GetLastMeasurement(List<MeasurementNode> _Categories)
        {
            // Categories with no measurement are skipped. The four sensor-group tests are separate
            // ifs, but a category has one group, so at most one entry is added per category, and
            // groups outside these four add nothing. For example, an ultrasound category with last
            // id 40, an RPM category with none, and a temperature category with id 7 give a
            // two-item list.
            List<MeasurementBase> _LastMeasures = new List<MeasurementBase>();
            try
            {
                for (int counter = 0; counter < _Categories.Count; counter++)
                {
                    MeasurementBusinessLogic MesBLO =
                        new MeasurementBusinessLogic(Convert.ToInt32(_Categories[counter].NodeID));

                    int? LastMesId = MesBLO.GetLastMeasurementId();
                    if (LastMesId != null)
                    {
                        #region Ultrasound Sensor
                        // Assumes every category has CategoryDetail and CategorySensor set. A null
                        // there throws and is rethrown as a GARRALIAException.
                        if (_Categories[counter].CategoryDetail.CategorySensor.SensorGroupType ==
                            SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            ExtendedMeasurement LastUltrasoundMeasure =
                                MesBLO.RetrieveUltrasoundExtendedMeasurement(Convert.ToInt32(LastMesId));
                            _LastMeasures.Add(LastUltrasoundMeasure);
                        }
                        #endregion Ultrasound Sensor

                        #region Accelerometer Sensor
                        if (_Categories[counter].CategoryDetail.CategorySensor.SensorGroupType ==
                            SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            AcceleroDynamicMeasurement LastAccelerometerMeasure =
                                MesBLO.RetrieveAcceleroDynamicMeasurement(Convert.ToInt32(LastMesId));
                            _LastMeasures.Add(LastAccelerometerMeasure);
                        }
                        #endregion Accelerometer Sensor
                       
                        #region Temperature Sensor
                        if(_Categories[counter].CategoryDetail.CategorySensor.SensorGroupType ==
                            SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            TemperatureMeasurement TempMeasure =
                                MesBLO.RetrieveTempretureMeasurement(Convert.ToInt32(LastMesId));
                            _LastMeasures.Add(TempMeasure);

                        }
                        #endregion Temperature Sensor
                       
                        #region RPM Sensor
                        if (_Categories[counter].CategoryDetail.CategorySensor.SensorGroupType ==
                            SensorBusinessLogic.SensorGroups.RPM)
                        {
                            RPMMeasurement LastRPMMeasure =
                                    MesBLO.RetrieveRPMMeasurement(Convert.ToInt32(LastMesId));
                            _LastMeasures.Add(LastRPMMeasure);
                        }
                        #endregion RPM Sensor

                    }
                }
                return _LastMeasures;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess",
                                       "GetLastMeasurement(List<Node.MeasurementNode> _Categories)");
            }
        }

        /// <summary>
        /// Passes the whole list to MeasurementDataAccess in one call. ExportData calls this inside
        /// the TransactionScope while the device database is registered.
        /// </summary>
        private void SaveLastMeasurement(List<MeasurementBase> _LastMeasures)
        {
            try
            {
                MeasurementDataAccess Dao = new MeasurementDataAccess();
                Dao.SaveDeviceLastMeasurement(_LastMeasures);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess",
                                       "(List<Measurement.MeasurementBase> _LastMeasures)");
            }
         }
        
        #region GARRALIA340 Import Method

        /// <summary>
        /// Import the data from the OPENED GARRALIA340 database (should be on DAShared) to PC database.
        /// </summary>
        /// <returns>
        /// Sucessful/Failure
        /// </returns>
        /// <remarks>
        /// The open connection (GARRALIA340) will be closed in this function.
        /// Before calling this function register the new database with DAShared.ReRegisterSQLHelper("SQLite").
        /// During the import operation, the data base will be changed with the one GARRALIA340 and will be 
        /// reverted back finally to the original database.
        /// </remarks>
        public bool ImportGARRALIA340Data()
        {
            IDbTransaction trans = null;
            try
            {
                Log.Instance.LogMsg("=========== Download from GARRALIA340 started. ===========", Log.Level.Verbose);
                _ErrorsWarnings = false;
                _OperationStatistics = string.Empty;
                // CategoryIDs, DynamicMeasureIDs and StaticMeasureIDs start empty and are filled
                // by the three Merge calls below. The two measure maps then decide which reading
                // lists get restored.
                Hashtable CategoryIDs = new Hashtable();
                Hashtable DynamicMeasureIDs = new Hashtable();
                Hashtable StaticMeasureIDs = new Hashtable();
                NodeBusinessLogic NodeBLO = null;
                p_progressString = _ResManager.GetString("String20", BLShared.CurrentUICulture);
                p_progressValue += 10;
                List<DatabaseNode> Databases = new List<DatabaseNode>();

                // Both information records are read before the software-id test, so a file without
                // the db_information table already fails here.
                BLShared.DbInformationFromDeviceDB = GetDbInformationFromDeviceDB();  //Reading GARRALIA340's DB Information       
                BLShared.PcInformationFromDeviceDB = GetPCInformationFromDeviceDB();  //Reading GARRALIA340's PC Information       

                // Only files written by UAS Lite or by UAS are importable. A UAS file must also
                // have the single-location, single-asset layout checked by IsGARRALIA340UASLite.
                if (BLShared.PcInformationFromDeviceDB.SoftwareID != GARRALIA.SharedClasses.Enums.SoftwareId.UASLITE &&
                    BLShared.PcInformationFromDeviceDB.SoftwareID != GARRALIA.SharedClasses.Enums.SoftwareId.UAS)    //Indication of Existing GARRALIA340 Database
                {
                    throw new GARRALIAException(_ResManager.GetString("String23",
                                              BLShared.CurrentUICulture),
                                           "DeviceDataAccess", "ImportData()");
                }
                else
                {
                    if ((BLShared.PcInformationFromDeviceDB.SoftwareID == GARRALIA.SharedClasses.Enums.SoftwareId.UAS) && !(IsGARRALIA340UASLite()))
                    {
                        throw new GARRALIAException(_ResManager.GetString("String23",
                                                                      BLShared.CurrentUICulture),
                                               "DeviceDataAccess", "ImportData()");
                    }
                }


                List<MeasurementBase> MesListDynamic = new List<MeasurementBase>();
                List<MeasurementBase> MesListStatic = new List<MeasurementBase>();

                #region Get All Existing Category Node ids 
                // This will be used while bulk import operations.
                // This will avoid extra database hit while merging the tree.
                
                p_progressString = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                p_progressValue += 10;

                NodeBLO = new NodeBusinessLogic();
                // Called while the PC database is still registered, before the switch to the
                // device file.
                NodeBLO.RootGuid();

                #endregion Get All Existing Category Node ids

                #region Change Databse To GARRALIA340

                DAShared.RegisterDatabase(_Database, true);
                Log.Instance.LogMsg("changed the data base type to GARRALIA340", Log.Level.Verbose);
                
                p_progressString = _ResManager.GetString("String22", BLShared.CurrentUICulture);
                p_progressValue += 10;
                #endregion Change Database To GARRALIA340

                #region Get Databases From GARRALIA340
                
                NodeBLO = new NodeBusinessLogic();
                // Locations act as the database nodes here. With none, the method switches back
                // and returns false without starting a transaction.
                Databases = NodeBLO.RetrieveLocations();

                if (Databases.Count == 0)
                {
                    DAShared.RegisterOriginalDatabase();
                    Log.Instance.LogMsg("no databasenodes exists in GARRALIA340 database. exit from import", Log.Level.Verbose);

                    return false;
                }
                #endregion Get Databases

                #region Get Selected Database,Measuring Points,Assets
                //We need to download the last active tree-structure. we call the tree-structure as database.
                p_progressString = _ResManager.GetString("String24", BLShared.CurrentUICulture);
                p_progressValue += 10;

                Log.Instance.LogMsg("Reading tree structure from GARRALIA270 database.", Log.Level.Verbose);
                List<NodeBase> loadedNodes = null;
                // Only the first location is loaded, looked up by its Guid through the persistence
                // facade. If nothing is found, loadedNodes stays null, and the point-of-measure
                // lists and tree merges below are skipped.
                List<object> objResults=PersistenceFacade.GetInstance.Get(new DatabaseNode() { Guid = Databases[0].m_guid}, DatabaseNode.className);
                DatabaseNode dbToLoad = null;
                if (objResults.Count > 0) dbToLoad=(DatabaseNode)objResults[0];
                if (dbToLoad != null)
                {
                    loadedNodes = NodeBLO.RetrievePointOfMeseaureFrom340(dbToLoad);
                }

                #region Get PointOfMeasures Dynamic
                List<PointOfMeasureDynamicResult> lstPointOfMeasureDynamic = new List<PointOfMeasureDynamicResult>();
                if (loadedNodes != null)
                {
                    lstPointOfMeasureDynamic = NodeBLO.GetPointOfMeasureDynamicResult();
                }
                #endregion Get PointOfMeasures Dynamic

                #region Get PointOfMeasures Static
                List<PointOfMeasureStaticResult> lstPointOfMeasureStatic = new List<PointOfMeasureStaticResult>();
                if (loadedNodes != null)
                {
                    lstPointOfMeasureStatic = NodeBLO.GetPointOfMeasureStaticResult();
                }
                #endregion Get PointOfMeasures Static
                #region Get Measurement IDs

                // These id lists and both reading lists are loaded whether or not loadedNodes was
                // found.
                List<int> PointOfMeasureDynamicIDs = NodeBLO.GetPointOfMeasureDynamicIdsFromReadingPointOfMeasureDynamic340();

                List<int> PointOfMeasureStaticIDs = NodeBLO.GetPointOfMeasureStaticIdsFromReadingPointOfMeasureStatic340();
                #endregion Get Measurement IDs
                #region Get All Dynamic Readings 340

                List<DynamicReading340Result> lstDynamicReading340 = new List<DynamicReading340Result>();

                DynamicReadings340BusinessLogic DynamicReadings340BLO = new DynamicReadings340BusinessLogic();

                lstDynamicReading340 = DynamicReadings340BLO.GetAllDynamicReadings340();

                #endregion Get All Dynamic Readings 340
                #region Get All Static Readings 340

                List<StaticReading340Result> lstStaticReading340 = new List<StaticReading340Result>();

                StaticReadings340BusinessLogic StaticReadings340BLO = new StaticReadings340BusinessLogic();

                lstStaticReading340 = StaticReadings340BLO.GetAllStaticReadings340();

                #endregion Get All Static Readings 340

                #region Get All Location Adaptors
                // Wave files are downloaded now, while the device file is still registered. The
                // table is keyed by reading id. A null result, after a download failure, makes
                // AttachWaveFiles340 stop at its first lookup inside its own catch, so the
                // readings are restored without wave files and the warning flag is set.
                Hashtable htWaveFiles = GetWaveFilesFrom340();
                #endregion Get All Categories
                #endregion Get Selected Database,Measuring Points,Assets

                p_progressString = _ResManager.GetString("String27", BLShared.CurrentUICulture);
                p_progressValue += 10;
                // The device connection is closed before pooled SQLite connections are cleared,
                // which the comment below requires.
                _Database.CloseConnection();

                //to avoid conflict in the database files, we need to close all the connections to the database specially for the SQLite and Tscommand
                //we need to restart its own connection and pooling before transaction block. Also we should dispose the garbages.
                SQLiteConnection.ClearAllPools();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("changed the database to PC database.", Log.Level.Verbose);

                //change the PC database instance to DAShared Singleton instance
                //start a transaction block on the PC database. Complete the transaction after the success of all tables insert/update.
                DAShared.GetDatabase().BeginTransaction();
                trans = DAShared.GetDatabase().CurrentTransaction;
                Log.Instance.LogMsg("initilize transaction block with PC database.", Log.Level.Verbose);
                
                p_progressString = _ResManager.GetString("String32", BLShared.CurrentUICulture);
                p_progressValue += 10;
                
                #region Restore Entire Tree in Bulk
                
                NodeBLO = new NodeBusinessLogic();

                Log.Instance.LogMsg("merging GARRALIA340 tree structure with PC database.", Log.Level.Verbose);
                // The merges write to the PC database inside the transaction and fill the three
                // maps. Without loaded nodes, the maps stay empty and no measurement is restored.
                if (loadedNodes != null)
                {
                    NodeBLO.MergePointOfMeasures(loadedNodes, CategoryIDs, trans);
                    NodeBLO.MergeMeasurmentNodesFromPointOfMeasuresDynamicFrom340(lstPointOfMeasureDynamic, CategoryIDs, DynamicMeasureIDs, trans);
                    NodeBLO.MergeMeasurmentNodesFromPointOfMeasuresStaticFrom340(lstPointOfMeasureStatic, CategoryIDs, StaticMeasureIDs, trans);
                }
                int _iMeasureCount = 0;
                if (DynamicMeasureIDs.Count > 0)
                {
                    // Builds the dynamic measurements from the collected readings, keeping only
                    // points mapped in DynamicMeasureIDs. Wave files are attached before restore
                    // so they are saved with their readings.
                    MesListDynamic = NodeBLO.GetReadingPointOfMeasureDynamicParamFrom340(PointOfMeasureDynamicIDs, DynamicMeasureIDs, lstDynamicReading340);
                    AttachWaveFiles340(MesListDynamic, htWaveFiles);

                    p_progressString = _ResManager.GetString("String31", BLShared.CurrentUICulture);
                    p_progressValue += 10;

                    // OperatorIDs is passed as an empty table, so GetOpID never finds a match and
                    // each reading gets the cached default operator. The same count variable is
                    // used for dynamic and static readings, so the total covers both. For example,
                    // 5 dynamic and 3 static successes give 8.
                    RestoreMeasurements340(MesListDynamic, DynamicMeasureIDs,new Hashtable(),new Hashtable(),new Hashtable(), true, ref _iMeasureCount);
                    _Counter.NewMeasurements = _iMeasureCount;
                }
                if (StaticMeasureIDs.Count > 0)
                {
                    MesListStatic = NodeBLO.GetReadingPointOfMeasureStaticParamFrom340(PointOfMeasureStaticIDs, StaticMeasureIDs, lstStaticReading340);
                    
                    // The static step only advances the value and sets no progress text.
                    p_progressValue += 10;
                    RestoreMeasurements340(MesListStatic, StaticMeasureIDs, new Hashtable(), new Hashtable(), new Hashtable(), true, ref _iMeasureCount);
                    _Counter.NewMeasurements = _iMeasureCount;
                }
                #endregion Restore Entire Tree in Bulk

                // Committed only after both restore passes have returned. Errors in
                // AttachWaveFiles340 and in reading wave streams are logged and do not block the
                // commit.
                DAShared.GetDatabase().CommitTransaction();
                Log.Instance.LogMsg("transaction block comitted with PC database.", Log.Level.Verbose);

                p_progressString = _ResManager.GetString("String33", BLShared.CurrentUICulture);
                p_progressValue += 10;

                Log.Instance.LogMsg("GARRALIA340 download completted.",Log.Level.Verbose);

                _OperationStatistics = _ResManager.GetString("String34", BLShared.CurrentUICulture).Replace("\\n", "\n");
                return true;
            }
            catch (Exception ex)
            {
                DAShared.GetDatabase().RollBackTransaction();

                PersistenceFacade.GetInstance.ClearCache();
                Log.Instance.LogMsg("transaction block rollbacked with PC database.", Log.Level.Verbose);
                Log.Instance.LogMsg("GARRALIA340 download failed.",Log.Level.Verbose);
                // Errors are rethrown under the ImportData() label, the same label the software-id
                // checks use.
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "ImportData()");
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                _Database.CloseConnection();
                DAShared.RegisterOriginalDatabase();
                Log.Instance.LogMsg("=========== Download from GARRALIA340 end. ===========", Log.Level.Verbose);
            }
            
        }

        /// <summary>
        /// Check if the database is GARRALIA340 database.
        /// </summary>
        /// <returns>
        /// true/false
        /// </returns>
        public bool IsGARRALIA340UASLite()
        {
            // True only when the location table has exactly one row, its shortname is exactly
            // Location1 (case-sensitive), and the asset table has exactly one row. The asset query
            // runs only when there is one location. For example, one Location1 with two assets
            // gives false.
            try
            {
                IDataReader rd = null;
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    int iLocationCount = 0;
                    int iAssetCount = 0;
                    string sLocationName = string.Empty;

                    //Get List of databases
                    rd = this.ExecuteReader("SELECT shortname FROM location;", true);

                    while (rd.Read())
                    {
                        if (iLocationCount == 0)
                        {
                            sLocationName = rd["shortname"].ToString();
                        }

                        iLocationCount++;
                    }
                    rd.Close();
                    if (iLocationCount == 1)
                    {
                        string MpName = string.Empty;

                        rd = this.ExecuteReader("SELECT name FROM asset;", true);

                        while (rd.Read())
                        {
                            if (iAssetCount == 0)
                            {
                                MpName = rd["name"].ToString();
                            }

                            iAssetCount++;
                        }

                        rd.Close();
                    }
                    // For a non-SQLite database this returns false. A missing location or asset
                    // table throws and is rethrown as a GARRALIAException.
                    return (iLocationCount == 1) && (iAssetCount == 1) && (sLocationName == "Location1");
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "IsGARRALIA340UASLite()");
            }
        }

        /// <summary>
        /// Attach the wave files to the dynamic measurements, if and only if the dynamic sensor supports the wave file.
        /// </summary>
        /// <param name="Dynamics">
        /// Extended measurements(Ultrasound measurements only)
        /// </param>
        private void AttachWaveFiles340(List<MeasurementBase> Dynamics, Hashtable wavFiles)
        {
            try
            {
                // Runs after the PC database is registered again, so a missing sensor is looked up
                // from the PC category by the measurement's CategoryID. Measurements of other
                // sensor groups are passed over without a log entry.
                for (int counter = 0; counter < Dynamics.Count; counter++)
                {
                    // we may not have sensor data if it is a soundbase reading, get it here
                    if (Dynamics[counter].Sensor == null)
                    {
                        NodeBusinessLogic nodeBlo = new NodeBusinessLogic();
                        MeasurementNode measureNode = nodeBlo.RetrieveCategory(Convert.ToInt32(Dynamics[counter].CategoryID),false);
                        Dynamics[counter].Sensor = measureNode.CategoryDetail.CategorySensor;
                    }

                    #region Extended Sensor

                    if (Dynamics[counter].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        ExtendedMeasurement Dynamic = Dynamics[counter] as ExtendedMeasurement;

                        if (Dynamic == null)
                            continue;

                        p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture), counter,
                                                         Dynamics.Count);
                        //Set the wave file for the dynamic reading
                        if (wavFiles.ContainsKey(Convert.ToInt32(Dynamic.MeasurementID)))
                        {
                            Dynamic.AttachedWaveFile = (WaveFile)wavFiles[Convert.ToInt32(Dynamic.MeasurementID)];
                        }

                        // When the table has no entry, an already attached wave is kept. The
                        // measurement is logged only if it still has none.
                        if (Dynamic.AttachedWaveFile == null)
                        {
                            //Log the info
                            string LogInfo = "Measurement does not have a wave file or file download failed. \n";
                            LogInfo += Dynamic.ToString();
                            Log.Instance.LogMsg(LogInfo, Log.Level.Verbose);
                        }
                    }

                    #endregion Extended Sensor

                    #region Accelerometer Sensor

                    else if (Dynamics[counter].Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        AcceleroDynamicMeasurement Dynamic = Dynamics[counter] as AcceleroDynamicMeasurement;

                        if (Dynamic == null)
                            continue;

                        p_progressString = string.Format(_ResManager.GetString("String30", BLShared.CurrentUICulture), counter,
                                                         Dynamics.Count);
                        //Set the wave file for the dynamic reading
                        if (wavFiles.ContainsKey(Convert.ToInt32(Dynamic.MeasurementID)))
                        {
                            Dynamic.AttachedWaveFile = (WaveFile)wavFiles[Convert.ToInt32(Dynamic.MeasurementID)];
                        }

                        if (Dynamic.AttachedWaveFile == null)
                        {
                            //Log the info
                            string LogInfo = "Measurement does not have a wave file or file download failed. \n";
                            LogInfo += Dynamic.ToString();
                            Log.Instance.LogMsg(LogInfo, Log.Level.Verbose);
                        }
                    }

                    #endregion Accelerometer Sensor
                }
            }
            catch (Exception Ex)
            {
                // Any exception ends the loop for the remaining measurements. It is logged and the
                // warning flag is set, but it is not rethrown.
                _ErrorsWarnings = true;
                string LogInfo = "Error occured while trying to attach the wave file.\n";
                LogInfo += Ex.Message;

                Log.Instance.LogMsg(LogInfo, Log.Level.Error);
            }
        }
        /// <summary>
        /// Restore the measurements from the GARRALIA340 to the PC db.
        /// </summary>
        /// <param name="MesList">
        /// GARRALIA340's Measures.
        /// </param>
        /// <param name="NodeIDs">
        /// Node Mapping Ids
        /// </param>
        /// <param name="OperatorIDs">
        /// Operator Mapping Ids
        /// </param>
        /// <param name="GreaseIDs">
        /// Grease Mapping Ids
        /// </param>
        /// <param name="GreaseGunIDs">
        /// Grease Gun Mapping Ids
        /// </param>
        /// <param name="OverWrite">
        /// Enable/disable for measurement overwrite.
        /// </param>
        private void RestoreMeasurements340(List<MeasurementBase> MesList, Hashtable NodeIDs, Hashtable OperatorIDs, Hashtable GreaseIDs,
                                            Hashtable GreaseGunIDs, bool OverWrite, ref int _iMeasureCount)
        {
            try
            {
                // Marks the loop as a critical region for the runtime host. The matching
                // EndCriticalRegion in finally runs on both success and failure.
                Thread.BeginCriticalRegion();
                
                OperatorBusinessLogic OperatorBLO = new OperatorBusinessLogic();
                string Status = string.Empty;
                List<string> errors = new List<string>();
                
                // The head of the list is processed and removed each pass, so the caller's list
                // ends up empty.
                while (MesList.Count > 0)
                {
                    MeasurementBase measurementToRestore = MesList[0];

                    // we may not have sensor data if it is a soundbase reading, get it here
                    if (measurementToRestore.Sensor == null)
                    {
                        NodeBusinessLogic nodeBlo = new NodeBusinessLogic();
                        MeasurementNode measureNode = nodeBlo.RetrieveCategory(Convert.ToInt32(measurementToRestore.CategoryID), false);
                        measurementToRestore.Sensor = measureNode.CategoryDetail.CategorySensor;
                    }

                    #region Set Wave File Category ID

                    if (measurementToRestore.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended )
                    {
                        ExtendedMeasurement Mes = measurementToRestore as ExtendedMeasurement;

                        if (Mes != null)
                        {
                            if (Mes.AttachedWaveFile != null)
                            {
                                Mes.AttachedWaveFile.CategoryID = measurementToRestore.CategoryID;
                                
                                // restore the wave file here
                                try
                                {
                                    // Reading the stream is wrapped on its own, so an unreadable
                                    // file is only recorded in errors. The measurement is still
                                    // restored, and the errors are logged together after the loop.
                                    Mes.AttachedWaveFile.ReadFileStream();
                                }
                                catch(Exception ex)
                                {
                                    errors.Add("Failed to read wave file " + Mes.AttachedWaveFile.WaveFileName + ". " + ex.Message);
                                }
                            }
                        }
                    }
                    else if (measurementToRestore.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        AcceleroDynamicMeasurement Mes = measurementToRestore as AcceleroDynamicMeasurement;

                        if (Mes != null)
                        {
                            if (Mes.AttachedWaveFile != null)
                            {
                                Mes.AttachedWaveFile.CategoryID = measurementToRestore.CategoryID;
                                // restore the wave file here
                                try
                                {
                                    Mes.AttachedWaveFile.ReadFileStream();
                                }
                                catch (Exception ex)
                                {
                                    errors.Add("Failed to read wave file " + Mes.AttachedWaveFile.WaveFileName + ". " + ex.Message);
                                }
                            }
                        }
                    }
                    #endregion Set Wave File Category ID

                    MeasurementBusinessLogic MeasureBLO =
                        new MeasurementBusinessLogic(Convert.ToInt32(measurementToRestore.CategoryID));
                    int operatorId = -1;
                    // The operator is chosen by the logbook session the reading's timestamp falls
                    // into. When the mapped id is missing, the default operator is fetched once
                    // and cached in _DefaultOperator for the life of the instance.
                    if (OperatorIDs.Contains(GetOpID(measurementToRestore.MeasuredDateTime)))
                    {
                        operatorId = Convert.ToInt32(OperatorIDs[GetOpID(measurementToRestore.MeasuredDateTime)]);
                    }
                    else
                    {
                        if(_DefaultOperator == null)
                        {
                            Log.Instance.LogMsg("Load default operator", Log.Level.Verbose);
                            _DefaultOperator = OperatorBLO.RetrieveDefaultOperator();
                        }
                        operatorId = Convert.ToInt32(_DefaultOperator.OperatorID);
                    }
                    // The operator is loaded again by id. A null result is logged as an error, but
                    // the measurement is still restored.
                    measurementToRestore.Operator = OperatorBLO.RetrieveOperator(operatorId, false);

                    if (measurementToRestore.Operator != null)
                    {
                        string LogInfo = "Measurement attched with a operator. \n" + measurementToRestore.ToString() + "\n" +
                                         measurementToRestore.Operator.ToString();
                        Log.Instance.LogMsg(LogInfo, Log.Level.Verbose);
                    }
                    else
                    {
                        string LogInfo = "Operator not found for the measurement. \n" + measurementToRestore.ToString();
                        Log.Instance.LogMsg(LogInfo, Log.Level.Error);
                    }

                    measurementToRestore.IsManuallyEntered = false;
                    //Restore Measurements With Different Sensor Groups in Bulk
                    if (MeasureBLO.RestoreMeasurement(measurementToRestore, OverWrite))
                    {
                        _iMeasureCount++;

                        if (_CategoryIDs.IndexOf(measurementToRestore.CategoryID.ToString()) < 0)
                        {
                            _CategoryIDs.Add(measurementToRestore.CategoryID.ToString());
                        }
                        Log.Instance.LogMsg("Restore sucessfull. \n" + measurementToRestore.ToString(), Log.Level.Verbose);
                    }
                    else
                    {
                        _ErrorsWarnings = true;
                        Log.Instance.LogMsg("Restore is not sucessfull. \n" + MesList[0].ToString(), Log.Level.Verbose);
                    }

                    MesList.Remove(MesList[0]);
                    
                    // close the file stream
                    if (measurementToRestore.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        ExtendedMeasurement Mes = measurementToRestore as ExtendedMeasurement;

                        if (Mes != null)
                        {
                            if (Mes.AttachedWaveFile != null)
                            {
                                Mes.AttachedWaveFile.Close();
                            }
                        }
                    }
                    else if (measurementToRestore.Sensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        AcceleroDynamicMeasurement Mes = measurementToRestore as AcceleroDynamicMeasurement;

                        if (Mes != null)
                        {
                            if (Mes.AttachedWaveFile != null)
                            {
                                Mes.AttachedWaveFile.Close();
                            }
                        }
                    }

                    measurementToRestore = null;
                    GC.Collect();
                }
                
                if (Status != string.Empty)
                {
                    Log.Instance.LogMsg(Status, Log.Level.Error);
                }

                // Each wave read error gets its own log line, and the warning flag is set once.
                if (errors.Count > 0)
                {
                    foreach (var error in errors)
                    {
                        Log.Instance.LogMsg(error, Log.Level.Error);
                    }
                    _ErrorsWarnings = true;
                }

                return;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DeviceDataAccess",
                                       "RestoreMeasurements340(List<Measurement.MeasurementBase> MesList, Hashtable NodeIDs)");
            }
            finally
            {
                Thread.EndCriticalRegion();
            }
        }

        private Hashtable GetWaveFilesFrom340()
        {
            Hashtable ht = new Hashtable();
            IDataReader rd = null;
            WaveFile Wave = null;
            string fileName = string.Empty;
            string remoteFilePath = string.Empty;
            int? pointOfMeasureTimeInt=null;
            int? pointOfMeasureDynamicInt=null;  

            if (!Directory.Exists(_DataFolder))
                Directory.CreateDirectory(_DataFolder);

            // DirectoryInfo caches its Exists value, so Refresh is needed after Create for the
            // next check to see the new folder. Every file already in the folder is then deleted
            // before the downloads start.
            DirectoryInfo dirInfo = new DirectoryInfo(BLShared.TempWavFolder);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
                dirInfo.Refresh();
            }
            if (dirInfo.Exists)
            {
                // clear the files in the transfer directory before we start
                FileInfo[] fInfo = dirInfo.GetFiles();
                foreach (FileInfo f in fInfo)
                {
                    f.Delete();
                }
            }

            try
            {
                StringBuilder GetWavFileQuery = new StringBuilder();

                // Each row links a waveform file name, the info column, to its reading id and to
                // that reading's point of measure.
                GetWavFileQuery.Append("select B.pointofmeasuredynamic, A.readingpointofmeasuredynamic, info\r\n" +
                                        "                             from readingwaveform A, readingpointofmeasuredynamic B\r\n" +
                                        "                             where A.readingpointofmeasuredynamic = B.id;");

                // Open the connection
                IDbCommand cmd = this._Database.GetCommand();
                cmd.CommandText = GetWavFileQuery.ToString();
                cmd.Connection = this._Database.GetConnection();

                this._Database.OpenConnection();

                // get the data
                rd = cmd.ExecuteReader();

                // The emulator keeps the files directly in its own folder, while a real device
                // keeps them in the card's records folder.
                if (BLShared.GARRALIA340Emulator)
                {
                    remoteFilePath = BLShared.GetDeviceEmulatorPath() + "\\";
                }
                else
                {
                    remoteFilePath = "/mnt/media/card/records/";
                }
                while (rd.Read())
                {
                    fileName = remoteFilePath + rd["info"].ToString();

                    pointOfMeasureTimeInt = Convert.ToInt32(rd["readingpointofmeasuredynamic"].ToString());
                    pointOfMeasureDynamicInt = Convert.ToInt32(rd["pointofmeasuredynamic"].ToString());
                    // The local name is built from the database value. If that value would resolve
                    // outside the temp folder, for example ..\x.wav, the row is skipped with an
                    // error and the warning flag is set.
                    string localFileName = BLShared.TempWavFolder + "\\" + rd["info"].ToString();
                    if (!IsPathInFolder(BLShared.TempWavFolder, localFileName))
                    {
                        _ErrorsWarnings = true;
                        Log.Instance.LogMsg("Wave file name is not valid, file skipped. Info - " + rd["info"].ToString(),
                                            Log.Level.Error);
                        continue;
                    }
                    // A reading gets a wave only if the download reports success and the local
                    // file exists. Failed rows are left out of the table without a log entry.
                    if (fileName != string.Empty && GetWaveFile(fileName, localFileName) && File.Exists(localFileName))
                    {
                        Wave = new WaveFile(localFileName, Convert.ToInt32(pointOfMeasureDynamicInt), false);
                        Wave.MeasurementID = pointOfMeasureTimeInt;
                        // Add throws on a repeated reading id. That ends the whole loop in the
                        // catch below, which returns null.
                        ht.Add(pointOfMeasureTimeInt, Wave);
                        Log.Instance.LogMsg("Wave file read sucessfully from GARRALIA340. Info - " + rd["info"].ToString(),
                                            Log.Level.Verbose);
                    }
                                
                }

                rd.Close();

                return ht;
            }
            catch (Exception ex)
            {
                _ErrorsWarnings = true;
                string LogInfo = "Error occured while trying to download the wavefile for Measurement Node ID - " +
                                 pointOfMeasureDynamicInt.ToString() + " Measurement ID - " + pointOfMeasureTimeInt.ToString() + ".\n";
                LogInfo += ex.Message;

                Log.Instance.LogMsg(LogInfo, Log.Level.Error);

                // Any failure returns null instead of a partial table. The ids from the last row
                // read are included in the log message.
                return null;
            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
            }
        }

        /// <summary>
        /// Check whether a path resolves to a location inside the given folder.
        /// </summary>
        private static bool IsPathInFolder(string folder, string path)
        {
            try
            {
                // The folder's full path is stripped of trailing separators and given exactly one.
                // Without that separator, a sibling such as C:\Temp2\x.wav would pass for the
                // folder C:\Temp. The comparison ignores case. The folder path itself does not
                // count as inside, and any path that GetFullPath rejects returns false.
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                              + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Get the wave file for an extended measurement.
        /// </summary>
        /// <param name="_RemoteFileName">
        /// Wave file on the device.
        /// </param>
        /// <param name="_WaveFileName">
        /// Local wave file.
        /// </param>
        /// <returns>
        /// Success/Failure
        /// </returns>
        private bool GetWaveFile(string _RemoteFileName, string _WaveFileName)
        {
            try
            {
                // A real device is reached through the modal transfer dialog, and the result is
                // whatever p_result reports. The emulator branch copies the file only if it exists
                // and otherwise returns false. This method never throws.
                if (!BLShared.GARRALIA340Emulator)
                {
                    TransferForm Ft = new TransferForm(_DeviceIPAddress, false, new FileTransferEvent(sshCp_OnTransferStart),
                                                       new FileTransferEvent(sshCp_OnTransferProgress),
                                                       new FileTransferEvent(sshCp_OnTransferEnd));
                    Ft.AddDownloadScpFile(_WaveFileName, _RemoteFileName);
                    Ft.ShowDialog();

                    Ft.ClearFiles();

                    return Ft.p_result;
                }
                else
                {
                    if (System.IO.File.Exists(_RemoteFileName))
                    {
                        System.IO.File.Copy(_RemoteFileName, _WaveFileName, true);
                        return true;
                    }
                    return false;
                }

            }
            catch (Exception ex)
            {
                _ErrorsWarnings = true;
                string LogInfo = "Error occured while trying to download the wavefile " + _RemoteFileName + ".\n";
                LogInfo += ex.Message;

                Log.Instance.LogMsg(LogInfo, Log.Level.Error);

                return false;
            }
        }

        #endregion GARRALIA340 Import Methos
        #region Re Measure Functions

        /// <summary>
        /// Identify whether the Exsting measures contains the Original GARRALIA340 measurement.
        /// </summary>
        /// <param name="Existings">
        /// Existing Measurement
        /// </param>
        /// <param name="Imports">
        /// GARRALIA340 measurement
        /// </param>
        /// <returns>
        /// true/false
        /// </returns>
        private bool IsMeasurementExists(List<MeasurementBase> Existings, List<MeasurementBase> Imports)
        {
            // Reports true as soon as any imported measurement matches an existing one on sensor
            // SoftID, exact MeasuredDateTime and MeasuredPrimeValue. An empty import list gives
            // false. An exception, for example from a measurement without a sensor, also gives
            // false and sets the warning flag.
            try
            {
                bool iSame = false;
                for (int iCount = 0; iCount < Imports.Count; iCount++)
                {
                    if (Existings.FindAll(delegate(MeasurementBase Mes) { return (Mes.Sensor.SoftID == Imports[iCount].Sensor.SoftID) && (Mes.MeasuredDateTime == Imports[iCount].MeasuredDateTime) && (Mes.MeasuredPrimeValue == Imports[iCount].MeasuredPrimeValue); }).Count > 0)
                    {
                        Log.Instance.LogMsg("Found a matching measurement.Need user confirmation whether to overwrite or skip.",Log.Level.Verbose);
                        iSame = true;
                        break;
                    }
                }
                return iSame;
            }
            catch (Exception ex)
            {
                _ErrorsWarnings = true;
                string LogInfo = "Error occured while cross-checking, existing measurement list and imported measurement list.\n";
                LogInfo += ex.Message;

                Log.Instance.LogMsg(LogInfo, Log.Level.Error);

                return false;
            }
        }

        /// <summary>
        /// Save the measurements.
        /// </summary>
        /// <param name="MeasureType">
        /// Measure Group Type
        /// </param>
        /// <param name="MesList">
        /// Measurement collections
        /// </param>
        /// <returns>
        /// true/False
        /// </returns>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<BasicMeasurement> MesList)
        {
            try
            {
                // Each overload registers the device database, saves every item through a
                // business-logic object for the given sensor group, and registers the original
                // database again before returning true. Any failure is rethrown as a
                // GARRALIAException.
                DAShared.RegisterDatabase(_Database, true);

                MeasurementBusinessLogic Measure = new MeasurementBusinessLogic(MeasureType);

                for (int i = 0; i < MesList.Count; i++)
                {
                    Measure.SaveMeasurement(MesList[i]);
                }

                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess",
                                       "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, List<Measurement.BasicMeasurement> MesList)");
            }
        }

        /// <summary>
        /// Save the measurements.
        /// </summary>
        /// <param name="MeasureType">
        /// Measure Group Type
        /// </param>
        /// <param name="MesList">
        /// Measurement collections
        /// </param>
        /// <returns>
        /// true/False
        /// </returns>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<MeasurementBase> MesList)
        {
            try
            {
                DAShared.RegisterDatabase(_Database, true);

                MeasurementBusinessLogic Measure = new MeasurementBusinessLogic(MeasureType);

                for (int i = 0; i < MesList.Count; i++)
                {
                    Measure.SaveMeasurement(MesList[i]);
                }

                DAShared.RegisterOriginalDatabase();
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess",
                                       "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, List<Measurement.MeasurementBase> MesList)");
            }
        }

        /// <summary>
        /// Save the measurements.
        /// </summary>
        /// <param name="MeasureType">
        /// Measure Group Type
        /// </param>
        /// <param name="MesList">
        /// Measurement collections
        /// </param>
        /// <param name="WaveFiles">
        /// A collection of wave files of satisfies premium feature in the GARRALIA340.
        /// </param>
        /// <returns>
        /// true/False
        /// </returns>
        private bool SaveMeasurements(SensorBusinessLogic.SensorGroups MeasureType, List<ExtendedMeasurement> MesList,
                                      List<WaveFile> WaveFiles)
        {
            // Detaches wave files from the measurements, then saves them through a business-logic
            // object for the given sensor group.
            try
            {
                DAShared.RegisterDatabase(_Database, true);

                MeasurementBusinessLogic Measure = new MeasurementBusinessLogic(MeasureType);

                for (int i = 0; i < MesList.Count; i++)
                {
                    // AttachedWaveFile is null if it is GARRALIA250 premium sensor
                    if (MesList[i].AttachedWaveFile != null)
                    {
                        // The wave is moved into the caller's list and cleared from the
                        // measurement, so the measurement is saved without it and the list can be
                        // passed to SaveWaveFiles.
                        WaveFiles.Add(MesList[i].AttachedWaveFile);
                        MesList[i].AttachedWaveFile = null;
                    }

                    Measure.SaveMeasurement(MesList[i]);

                }

                DAShared.RegisterOriginalDatabase();

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess",
                        "SaveMeasurements(Sensor.SensorBusinessLogic.SensorGroups MeasureType, List<Measurement.ExtendedMeasurement> MesList, List<Measurement.WaveFile> WaveFiles)");
            }
        }

        /// <summary>
        /// Save the wave file for the extended measurement.
        /// </summary>
        /// <param name="WaveFiles">
        /// Wave files
        /// </param>
        /// <returns>
        /// true/false
        /// </returns>
        private bool SaveWaveFiles(List<WaveFile> WaveFiles)
        {
            try
            {
                DAShared.RegisterDatabase(_Database, true);

                _sSQL = string.Empty;

                if (!Directory.Exists(_WaveFileFolder))
                    Directory.CreateDirectory(_WaveFileFolder);

                // Each file is written to _WaveFileFolder under its WaveFileID followed by its
                // WaveFileName, copied in full from stream position 0. For example, id 7 and name
                // a.wav give the file 7a.wav and the stored wave_name 7a.wav.
                for (int i = 0; i < WaveFiles.Count; i++)
                {
                    string stempFile = _WaveFileFolder + "\\" + WaveFiles[i].WaveFileID.ToString() + WaveFiles[i].WaveFileName;
                    byte[] tempWaveFiles = new byte[Convert.ToInt32(WaveFiles[i].WaveFileStream.Length)];
                    WaveFiles[i].WaveFileStream.Position = 0;
                    WaveFiles[i].WaveFileStream.Read(tempWaveFiles, 0, Convert.ToInt32(WaveFiles[i].WaveFileStream.Length));

                    FileStream fStream = new FileStream(stempFile, FileMode.Create, FileAccess.Write);
                    fStream.Write(tempWaveFiles, 0, Convert.ToInt32(WaveFiles[i].WaveFileStream.Length));
                    fStream.Close();

                    // Every insert is added to one SQL string, with quotes in the name doubled,
                    // and all of them run in a single ExecuteSQL call after the loop.
                    _sSQL += String.Format("insert into tbl_trans_wavefiles (mes_id, node_id, wave_name, sample_rate, noof_samples, bits_persample) values ({0},{1},'{2}',{3},{4},{5});", WaveFiles[i].MeasurementID, WaveFiles[i].CategoryID, (WaveFiles[i].WaveFileID.ToString() + WaveFiles[i].WaveFileName).Replace("'", "''"), WaveFiles[i].SampleRate, WaveFiles[i].NumberOfSamples, WaveFiles[i].BitsPerSample);
                }

                ExecuteSQL(_sSQL);
                DAShared.RegisterOriginalDatabase();
                return true;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "SaveWaveFiles(List<Measurement.WaveFile> WaveFiles)");
            }
        }

        #endregion Re Measure Functions
        #region UASLite Downlaod & Upload Functions
        /// <summary>
        /// opList is cleared first so repeated imports do not mix logbooks. The ORDER BY session is
        /// required, because GetOpID walks the list assuming ascending timestamps.
        /// </summary>
        private bool RetrieveLogRecords()
        {
            IDataReader rd = null;

            // clear the OpList from previous calls
            opList.Clear();

            _sSQL = "Select session,op_id from tbl_mast_logbook order by session";
            try
            {
                rd = this.ExecuteReader(_sSQL, true);
                while (rd.Read())
                {
                    // Session text is parsed with the current culture. A row that fails to parse
                    // ends the method with a GARRALIAException.
                    DateTime dtValue = DateTime.Parse(rd["session"].ToString());
                    int opIdValue = int.Parse(rd["op_id"].ToString());
                    LogRec lgr = new LogRec(dtValue, opIdValue);
                    opList.Add(lgr);
                }
                rd.Close();
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "RetrieveLogRecords()");

            }
            finally
            {
                if (rd != null)
                {
                    rd.Close();
                }
            }
        }

        /// <summary>
        /// Get the TimeZone of the last visit of the device
        /// </summary>
        /// <returns>
        /// TimeZone
        /// </returns>
        private int GetPCInformationTimeZoneFromDeviceDB()
        {
            // Returns 0 when the database is not SQLite, when tbl_pc_information has no
            // pc_time_zone column, or when the table has no row. Otherwise it returns the first
            // row's value.
            try
            {
                IDataReader rd = null;
                bool bPCInfoColumnExists = false;
                int iTimeZone = 0 ;

                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    // Timezone column is introduced only in GARRALIA databases.
                    // GARRALIA280 save operation will fail without having timezone

                    rd = this.ExecuteReader("SELECT COUNT(*) FROM pragma_table_info('tbl_pc_information') WHERE name='pc_time_zone'",true);

                    if (rd.Read())
                    {
                        bPCInfoColumnExists = Convert.ToInt32(rd[0].ToString()) > 0;
                    }

                    rd.Close();

                    if(bPCInfoColumnExists)
                    {
                        rd = this.ExecuteReader("SELECT pc_time_zone FROM tbl_pc_information", true);

                        if (rd.Read())
                        {
                            iTimeZone = Convert.ToInt32(rd[0].ToString());
                        }

                        rd.Close();
                    }
                }
                return iTimeZone;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "GetPCInformationTimeZoneFromDeviceDB()");
            }
        }

        /// <summary>
        /// Check for soft ID column exists in pc information table.
        /// We need this because database may be old one (not GARRALIA280 database).
        /// </summary>
        /// <returns>
        /// Yes/No
        /// </returns>
        private bool PcSoftwareIdColumnExists()
        {
            bool bPcSoftIdColumnExists = false;

            if(_Database.DbType == DAShared.DbTypes.SQLite)
            {
                IDataReader rd = null;
                try
                {
                    rd = this.ExecuteReader("SELECT name FROM pragma_table_info('tbl_pc_information') WHERE name='pc_software_id';", true);
                    bPcSoftIdColumnExists = rd.Read();
                    rd.Close();
                }
                catch(Exception ex)
                {
                    throw new GARRALIAException(ex.Message, "DeviceDataAccess", "PcSoftwareIdColumnExists()");
                }
                finally
                {
                    if(rd != null)
                    {
                        rd.Close();
                    }
                }
            }

            return bPcSoftIdColumnExists;
        }

        /// <summary>
        /// Get the PCInformation from the device database (SQLite).
        /// </summary>
        /// <returns>
        /// PcInformation
        /// </returns>
        private PcInformation GetPCInformationFromDeviceDB()
        {
            try
            {
                IDataReader rd = null;
                string sSQL = string.Empty;
                PcInformation PcInfo = null;

                // Returns null for a database other than SQLite. If the query returns no row, the
                // result holds only the time zone.
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    bool bPcInfoTableExists = false;
                    PcInfo = new PcInformation();
                    PcInfo.TimeZone = GetPCInformationTimeZoneFromDeviceDB();

                    // Three layouts are accepted: a separate pc_information table with a software
                    // id, tbl_pc_information with a pc_software_id column, and tbl_pc_information
                    // without one.
                    if (TableExist("pc_information"))
                    {
                        bPcInfoTableExists = true;
                        sSQL = string.Format("select pc_software_id, pc_software_major,pc_software_minor,pc_sqlite_version,spare,serial_number,dev_date from pc_information;");
                    }
                    else if (PcSoftwareIdColumnExists())
                    {
                        bPcInfoTableExists = true;
                        sSQL = string.Format("select pc_software_major,pc_software_minor,pc_sqlite_version,spare,serial_number,dev_date, pc_software_id from tbl_pc_information;");
                    }
                    else
                    {
                        sSQL = string.Format("select pc_software_major,pc_software_minor,pc_sqlite_version,spare,serial_number,dev_date from tbl_pc_information;");
                    }

                    rd = this.ExecuteReader(sSQL, true);
                    if (rd.Read())
                    {
                        if(bPcInfoTableExists)
                        {
                            PcInfo.SoftwareID = (GARRALIA.SharedClasses.Enums.SoftwareId)Convert.ToInt32(rd["pc_software_id"].ToString());                    
                        }
                        else
                        {
                            // When the file has no software id column, it is treated as written by
                            // UAS Lite.
                            PcInfo.SoftwareID = GARRALIA.SharedClasses.Enums.SoftwareId.UASLITE;
                        }

                        // Each column is converted through its text form, so a null or non-numeric
                        // value throws and is rethrown as a GARRALIAException.
                        PcInfo.MajorVersion = Convert.ToInt32(rd["pc_software_major"].ToString());
                        PcInfo.MinorVersion = Convert.ToInt32(rd["pc_software_minor"].ToString());
                        PcInfo.SQLiteVersion = Convert.ToInt32(rd["pc_sqlite_version"].ToString());
                        PcInfo.Spare = Convert.ToInt32(rd["spare"].ToString());
                        PcInfo.SerialNumber = Convert.ToInt32(rd["serial_number"].ToString());
                        PcInfo.UploadDate = Convert.ToDateTime(rd["dev_date"].ToString());
                    }
                    rd.Close();
                }

                return PcInfo;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "GetPCInformationFromDeviceDB()");
            }
        }

        /// <summary>
        /// Returns null when the database is not SQLite or db_information has no row. A missing
        /// table throws and is rethrown as a GARRALIAException.
        /// </summary>
        private DbInformation GetDbInformationFromDeviceDB()
        {
            try
            {
                IDataReader rd = null;
                string sSQL = string.Empty;
                DbInformation DbInfo = null;

                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    
                    sSQL = String.Format("select db_version from db_information;");
                    rd = this.ExecuteReader(sSQL, true);
                    if (rd.Read())
                    {
                        DbInfo = new DbInformation();
                        DbInfo.DatabaseVersion = Convert.ToInt32(rd["db_version"].ToString()); 
                    }
                    rd.Close();
                }

                return DbInfo;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "GetDbInformationFromDeviceDB()");
            }
        }
        private bool UploadPcInformation()
        {
            try
            {
                PcInformation PcInfo = new PcInformation();
                // An upload always marks the device file as written by UAS Lite, the id that
                // IsNewGARRALIA340UASLite accepts on the next import.
                PcInfo.SoftwareID = GARRALIA.SharedClasses.Enums.SoftwareId.UASLITE;                
                // Major and minor come from this program's assembly version, not from the device.
                PcInfo.MajorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
                PcInfo.MinorVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
                PcInfo.Spare = 0;
                PcInfo.UploadDate = DateTime.Now;
                PcInfo.SQLiteVersion = 18;                                                                    //waveform celltype changed to blob from map for sqlite latest version = 18
                PcInfo.SerialNumber = LicenseLogic.p_Serial;
                // The current UTC offset is converted to whole hours by Convert.ToInt16, which
                // rounds to the nearest value with ties to even. For example, +5:30 gives 5.5 and
                // is stored as 6, while +4:30 gives 4.
                PcInfo.TimeZone = Convert.ToInt16(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours) ; ;                     

                return SavePcInformation(PcInfo);

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "UploadPcInformation()");
            }
        }
        private bool SavePcInformation(PcInformation PcInfo)
        {
            try
            {                
                string SQL = string.Empty;
                bool bExecuted = false;
                if (_Database.DbType == DAShared.DbTypes.SQLite)
                {
                    SQL = "insert into tbl_pc_information (pc_software_id,pc_software_major,pc_software_minor,pc_sqlite_version,spare,serial_number,dev_date,pc_time_zone,pc_software_id) values({0},{1},{2},{3},{4},{5},'{6}',{7},{8});";
                    // GetHashCode on an int-based enum returns its underlying value, so the
                    // software id is written as a number. The date is written as yyyy-MM-dd
                    // HH:mm:ss text.
                    SQL = String.Format(SQL, PcInfo.SoftwareID.GetHashCode(), PcInfo.MajorVersion, PcInfo.MinorVersion, PcInfo.SQLiteVersion, PcInfo.Spare, PcInfo.SerialNumber, PcInfo.UploadDate.ToString("yyyy-MM-dd HH:mm:ss"), PcInfo.TimeZone,PcInfo.SoftwareID.GetHashCode());
                }

                // Only SQLite databases get an insert. For any other type, nothing runs and false
                // is returned.
                if (SQL != string.Empty)
                {
                    ExecuteSQL(SQL);
                    bExecuted = true;
                }

                return bExecuted;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "SavePcInformation(PcInformation PcInfo)");
            }
        }

        private List<Narrative> ReadEventNarratives()
        {
            try
            {
                List<Narrative> CurrentNarratives = new List<Narrative>();
                // Loads every Narrative the persistence facade knows about and casts each one back
                // from object.
                List<object> loadedNarratives = PersistenceFacade.GetInstance
                                 .Get(Narrative.className);
                for (int count = 0; count < loadedNarratives.Count; count++)
                {
                    CurrentNarratives.Add((Narrative)loadedNarratives[count]);
                }

                return CurrentNarratives;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "ReadEventNarratives()");
            }
        }

        private bool UploadEventNarratives(List<Narrative> Narratives)
        {
            try
            {
                string SQL = string.Empty;
                for (int count = 0; count < Narratives.Count; count++)
                {
                    // One insert per narrative, with a null message stored as empty text and
                    // quotes doubled. All inserts run in one ExecuteSQL call, and an empty list
                    // runs nothing but still returns true.
                    SQL += string.Format("insert into tbl_mast_event_narratives (nar_message) values ('{0}');",
                        (Narratives[count].m_message ?? string.Empty).Replace("'", "''"));
                }
                if (SQL != string.Empty)
                {
                    ExecuteSQL(SQL);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "UploadEventNarratives(List<Narrative> Narratives)");
            }
        }

        private int GetOpID(DateTime dt)
        {
            try
            {
                int count = 0;
                int value = 1;
                bool done = false;
                // Without logbook records the method returns -1. Callers that look this value up
                // in an operator map then fall back to the default operator.
                if (opList.Count == 0)
                {
                    Log.Instance.LogMsg(String.Format("Could not find valid operator for datetime {0}, " + 
                        "will be attached to the default operator. ",dt.ToString("yyyy-MMM-dd HH:mm:ss")), 
                        Log.Level.Warning);
                    return -1;
                }
                // Returns the op_id of the last session that starts at or before dt. With sessions
                // at 08:00 (op 3) and 12:00 (op 5): 10:00 gives 3, 07:00 (before every session)
                // gives 1, and 12:00 or 13:00 gives 5, because an equal time is not earlier.
                while (count < opList.Count && done == false)
                {
                    
                    if (dt < opList[count].timestamp)
                    {
                        if (count == 0)
                        {
                            value = 1;
                        }
                        else
                        {
                            value = opList[count-1].op_id;
                        }
                        done = true;
                    }
                    count++;
                }
                if (!done)
                {
                    value = opList[opList.Count-1].op_id;
                }
                return value;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DeviceDataAccess", "GetOpID(DateTime dt)");
            }
        }
        #endregion UASLite Downlaod & Upload Functions


        #region Status Bar Functions

        /// <summary>
        /// Functions for updating the status bar UI during data access.
        /// </summary>
        public void ProgressValue(int value)
        {
           
        }
        /// <summary>
        /// Default handlers for the progress delegates. They do nothing, so progress is only logged
        /// until a caller supplies its own handlers.
        /// </summary>
        public void ProgressString(string value)
        {
            
        }
        public void SubProgressValue(int value)
        {

        }
        public void SubProgressString(string value, int maxvalue)
        {
           
        }
        public void HideSubProgress()
        {
        }

      

        public int p_progressValue
        {
            get
            {
                return m_progressValue;
            }
            set
            {
                m_progressValue = value;
                // The delegate is invoked synchronously on the calling thread each time the value
                // is set.
                m_ProgressValueDelegate.Invoke(m_progressValue);
            }
        }

        public string p_progressString
        {
            get
            {
                return m_progressString;
            }
            set
            {
                m_progressString = value;
                // Every progress text is also written to the log at verbose level before the
                // delegate is called.
                Log.Instance.LogMsg(m_progressString, Log.Level.Verbose);
                m_ProgressStringDelegate.Invoke(m_progressString);

            }
        }

        public int p_SubprogressValue
        {
            get
            {
                return m_subprogressValue;
            }
            set
            {
                m_subprogressValue = value;
                m_SubProgressValueDelegate.Invoke(m_subprogressValue);
                
            }
        }

        public string p_SubprogressString
        {
            get
            {
                return m_subprogressString;
            }
            set
            {
                m_subprogressString = value;
                // The current sub-progress value is passed as the second argument, the one
                // InitSubPragressbar uses as the bar's maximum.
                m_SubProgressStringDelegate.Invoke(m_subprogressString, m_subprogressValue);
            }
        }
        /// <summary>
        /// Handler for the node counter event. It updates the field directly and notifies the value
        /// delegate, bypassing the property.
        /// </summary>
        public void p_NodeCounter(int value)
        {
            m_subprogressValue = value;
            m_SubProgressValueDelegate.Invoke(m_subprogressValue);
        }

        /// <summary>
        /// Same as p_NodeCounter, for the sensor counter event raised while sensors are saved.
        /// </summary>
        public void p_SensorCounter(int conter)
        {
            m_subprogressValue = conter;
            m_SubProgressValueDelegate.Invoke(m_subprogressValue);
        }

        private void InitSubPragressbar(string text, int maxvalue)
        {
            // The text delegate also carries the maximum, so one call both labels the bar and
            // sizes it.
            m_SubProgressStringDelegate.Invoke(text, maxvalue);
        }

        private void HideSubProgressBar()
        {
            m_HideSubProgressDelegate.Invoke();
        }

        #endregion Update Frontend Status Bar        

        #region Progress Bar Properties
        /// <summary>
        /// Setting one of these replaces the default empty handler. The setters do not check for
        /// null before the next progress update invokes the delegate.
        /// </summary>
        public ProgressValueDelegate p_ProgressValueDelegate
        {
            set { m_ProgressValueDelegate = value; }
            get { return m_ProgressValueDelegate; }
        }

        public ProgressStringDelegate p_ProgressStringDelegate
        {
            set { m_ProgressStringDelegate = value; }
            get { return m_ProgressStringDelegate; }
        }

        public SubProgressValueDelegate p_SubProgressValueDelegate
        {
            set { m_SubProgressValueDelegate = value; }
            get { return m_SubProgressValueDelegate; }
        }

        public SubProgressStringDelegate p_SubProgressStringDelegate
        {
            set { m_SubProgressStringDelegate = value; }
            get { return m_SubProgressStringDelegate; }
        }

        public HideSubProgressDelegate p_HideSubProgressDelegate
        {
            set { m_HideSubProgressDelegate = value; }
            get { return m_HideSubProgressDelegate; }
        }
        #endregion

        public void sshCp_OnTransferStart(String src, string dst, int transferredBytes, int totalBytes, string message)
        {
            // At transfer start, the sub-progress bar is labelled with the source path and sized
            // to the total bytes. The progress and end events then set its value to the bytes
            // transferred, for example 1024 of 4096.
            m_SubProgressStringDelegate.Invoke(src, totalBytes);
        }

        public void sshCp_OnTransferProgress(String src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressValueDelegate.Invoke(transferredBytes);
        }
        public void sshCp_OnTransferEnd(String src, string dst, int transferredBytes, int totalBytes, string message)
        {
            m_SubProgressValueDelegate.Invoke(transferredBytes);
        }

        /// <summary>
        /// TimeStamp for the Recored Logs
        /// </summary>
        private struct LogRec
        {
            /// <summary>
            /// One logbook entry: the start time of a session and the operator id recorded for it,
            /// used by GetOpID to choose an operator by timestamp.
            /// </summary>
            public DateTime timestamp;
            public int op_id;
            public LogRec(DateTime dt, int id)
            {
                timestamp = dt;
                op_id = id;
            }
        }
        
	}
}
