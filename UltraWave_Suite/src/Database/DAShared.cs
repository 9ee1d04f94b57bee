using System;
using System.Resources;
using System.Reflection;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;
using UltraWave_Suite.SystemConfig;
using System.Data;
using UltraWave_Suite.Base_Classes.License;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

namespace UltraWave_Suite.Database
{
    /// <summary>
    /// responsible for creating and managing the database and providing collection of
    /// Database handling object instances used to access and isolate database comands.
    /// </summary>
    public static class DAShared
    {
        #region Member Variables
        /// <summary>
        /// ResourceManager
        /// </summary>
        private static ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Database.DatabaseStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Stores Database Type
        /// </summary>
        public enum DbTypes
        {
            PostGreSQL,
            SQLite,
			MySQL,
			None
        };

        /// <summary>
        /// Holds reference to IDatabase Object
        /// </summary>
        private static IDatabase _Database = null;

        /// <summary>
        /// an Original mirror DB object, to hold a copy of the database object and avoid memory fragmentation
        /// </summary>
        private static IDatabase _MirrorDatabase = null;

        /// <summary>
        /// holds Database connection datas
        /// </summary>
        private static DBConnection _Connection = null;

        /// <summary>
        /// holsd current session schema
        /// </summary>
        private static string _CurrentSchema = string.Empty;
        #endregion

        #region Methods

        /// <summary>
        /// reads All database Connection datas from data store
        /// </summary>
        /// <returns>void</returns>
        private static void ReadConnection()
        {
            XMLAppConfig xmlConfig = new XMLAppConfig();
            DBConnection conn = new DBConnection();

            // On a load failure _Connection is left as it was. A localized exception replaces the
            // original, whose message goes only to the log.
            try
            {
                xmlConfig.LoadDataBaseParameters(ref conn);
                _Connection = conn;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error loading database parameters from configuration file: " + ex.Message, Log.Level.Error);
                throw new Exception(_ResManager.GetString("String1", BLShared.CurrentUICulture));
            }

            //only database services on localhost are permitted
            if (conn.ServerHost != null && conn.ServerHost.ToLower() != "localhost")
            {
                // Any host other than localhost in any letter case is rewritten, numeric loopback
                // addresses included, and the change is saved back to the configuration file. A
                // null host is left alone. The message box blocks until dismissed.
                conn.ServerHost = "localhost";
                xmlConfig.StoreDataBaseParameters(conn);
                _Connection = conn;
                Log.Instance.LogMsg("No network license active but remote database server found in configuration file, overruling to localhost.", Log.Level.Error);
                MessageBox.Show(_ResManager.GetString("String2", BLShared.CurrentUICulture), _ResManager.GetString("String3", BLShared.CurrentUICulture)); 
            }
        }

        /// <summary>
        /// creates the Database object
        /// </summary>
        /// <returns>void</returns>
        private static void CreateDBObject()
        {
            // Replaces any existing database object; _Connection must already be set.
            _Database = DatabaseFactory.GetDatabase(_Connection);
        }

        /// <summary>
        /// creates database
        /// </summary>
        /// <returns>bool</returns>
        public static bool CreateDatabase()
        {
            //read connection settings
            ReadConnection();

            // ReadConnection runs outside this try, so its exceptions reach the caller unwrapped.
            // The method returns true or throws, never false.
            try
            {
                //creates Database object
                CreateDBObject();
                return true;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error creating database object: " + ex.Message, Log.Level.Error);
                throw new Exception(_ResManager.GetString("String4", BLShared.CurrentUICulture));
            }

        }

        /// <summary>
        /// creates database based on given connection datas
        /// </summary>
        /// <param name="Connection">DBConnection object contains connection datas</param>
        /// <returns>bool</returns>
        public static bool CreateDatabase(DBConnection Connection)
        {
            // The connection is replaced before creation is attempted, so it stays set even when
            // creation fails.
            try
            {
                //set connection
                _Connection = Connection;
                //creates Database object
                CreateDBObject();
                return true;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error creating database object: "+ ex.Message, Log.Level.Error);
                throw new Exception(_ResManager.GetString("String4", BLShared.CurrentUICulture));
            }
        }

        /// <summary>
        /// returns Database singlton insance
        /// </summary>
        /// <returns>IDatabase</returns>
        public static IDatabase GetDatabase()
        {
            // Created lazily on first use, so this getter can throw from CreateDatabase.
            if (_Database == null)
            {
                //log event not create yet or error in creating the object
                Log.Instance.LogMsg("Invalid attempt to get the Database object, since its not yet created: try to access DB object before creating it", Log.Level.Warning);
                //try to create database object
                CreateDatabase();
            }

            return _Database;
        }

        /// <summary>
        /// sets schema setting to SchemaName and re-open current database connection if opened already
        /// </summary>
        /// <param name="SchemaName">name</param>
        /// <returns></returns>
        public static void SetSessionSchema(string SchemaName)
        {
            //set value
            _CurrentSchema = SchemaName;

            //if DB object exists and connection is open, close this connection and 
            //re-open it for new schema setting
            if (_Database != null)
            {
                //it is not alway open and broken but because of a  known bug 
                //in npgsql provider throwing this state if connection idle for a long time 
                //we add this state condition also
                if (_Database.GetConnection().State != ConnectionState.Closed &&
                    _Database.GetConnection().State != ConnectionState.Broken)
                {
                    //close connection and open it again
                    _Database.GetConnection().Close();
                    // Only a connection that was open is reopened. A closed or broken one stays as
                    // it is until its next open.
                    _Database.OpenConnection();
                }
            }
        }

        /// <summary>
        /// returns Database Connection datas
        /// </summary>
        /// <returns>DBConnection</returns>
        public static DBConnection GetDBConnection()
        {
            return _Connection;
        }

        /// <summary>
        /// retrieves database host name
        /// </summary>
        /// <returns>string</returns>
        public static string GetDBHostName()
        {
            // Unlike ConnectionSettings, this does not load the settings, so a null _Connection
            // throws NullReferenceException. A null host yields an empty string, and localhost in
            // any case comes back lowercased.
            string name = string.Empty;
            //check if db objecct allready created
            if (_Connection.ServerHost != null)
            {
                if (_Connection.ServerHost.ToLower() != "localhost")
                    name = _Connection.ServerHost;
                else
                    name = "localhost";
            }
            return name;
        }

        /// <summary>
        /// checks Db access to ensure DB created and accessable
        /// </summary>
        /// <returns>bool</returns>
        public static bool CheckDatabaseConnection()
        {
            // If CreateDatabase throws here, the exception leaves before the try, so the closing
            // finally does not run.
            if (_Database == null)
            {
                //log event, invalid attempt to verify connection since DB object not yet created or error during creation (should never happens)
                Log.Instance.LogMsg("Invalid attempt to open the database connection, since Database object not yet created: try to open DB connection before creating the DB object", Log.Level.Warning);
                //try to create db
                CreateDatabase();
            }

            // The finally closes the connection on every path, success included, so no open
            // connection is left behind.
            try
            {
                //open connection
                _Database.OpenConnection();

                if (_Database.DbType == DAShared.DbTypes.PostGreSQL)
                {
                    //then check for multiple web access
                    SysConfigDataAccess configAccess = new SysConfigDataAccess();
                    if (configAccess.IsDBAlreadyUsed("") || configAccess.IsDBAlreadyUsedByIP(_Connection.ServerHost))
                    {
                        // The in-use check is skipped entirely under a debugger, so concurrent use
                        // is not reported while debugging.
                        if (!Debugger.IsAttached)
                        {
                            //DB used
                            List<string> machinesConnected = configAccess.GetMachinesNameConnectedToDb();
                            string strMachinesConnected = "(" + string.Join(", ", machinesConnected.ToArray()) + ")";
                            throw new DBUsedException(_ResManager.GetString("MsgDBAlreadyUsed", BLShared.CurrentUICulture).Replace("\\n", "\n")
                                   + strMachinesConnected, "DAShared", "CheckDatabaseConnection");

                        }
                    }
                }

                return true;

            }
            catch (DBUsedException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                // Exceptions carrying exactly this text are rethrown unchanged instead of being
                // wrapped in String5.
                if (ex.Message.Contains("DB is currently used by another user."))
                {
                    throw ex;
                }
                throw new Exception(_ResManager.GetString("String5", BLShared.CurrentUICulture), ex);
            }
            finally
            {
                //we need a light connection, so close it now..
                _Database.CloseConnection();
            }

        }

        /// <summary>
        /// Checks if Database is ready and all seettings are applied for this schema
        /// </summary>
        /// <returns>void</returns>
        public static void CheckDatabaseIsReady()
        {
            // The String6 exception for a missing configuration object is caught by the general
            // catch below and wrapped in another String6 exception. Only DBUsedException passes
            // through unwrapped.
            try
            {
                //first database connection must be good
                if (DAShared.CheckDatabaseConnection())
                {
                    //check to see if this is clean installation or not
                    SysConfigDataAccess sysConfigAccess = new SysConfigDataAccess();
                    //set current schema
                    sysConfigAccess.SetSessionSchema(DAShared.SessionSchema);
                    if (!sysConfigAccess.IsConfigurationObjectExists())
                    {
                        throw new System.Exception(_ResManager.GetString("String6", BLShared.CurrentUICulture));
                    }
                }
               
            }
            catch (DBUsedException dbex)
            {
                throw dbex;
            }
            catch (Exception ex)
            {
                throw new Exception(_ResManager.GetString("String6", BLShared.CurrentUICulture), ex);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// returns connection settings
        /// </summary>
        /// <returns>DBConnection</returns>
        public static DBConnection ConnectionSettings
        {
            get
            {
                // Loads on first access, so reading this can throw or show a message box through
                // ReadConnection.
                if (_Connection == null)
                {
                    //very unlikely to happen but log event, invalid attempt to read connection settings since they are not yet loaded
                    Log.Instance.LogMsg("Invalid attempt to read database connection settings, since Database connection setting object not yet created: try to read connection settings before creating the object", Log.Level.Warning);
                    //read config file
                    ReadConnection();
                }
                return _Connection;
            }

        }

        /// <summary>
        /// retrieves session schema based on serial number
        /// </summary>
        /// <returns>string</returns>
        public static string SessionSchema
        {
            get
            {
                //check if db objecct allready created
                if (_Connection == null)
                {
                    Log.Instance.LogMsg("Invalid attempt to read database connection settings, since Database connection setting object not yet created: try to read connection settings before creating the object", Log.Level.Warning);
                    //read config file
                    ReadConnection();
                }

                //default schema naming
                string schema = LicenseLogic.p_SerialNumber + "_default";
                //check if schema setting exist in db parameters, if yes, than override default
                if (_Connection.Schema != null && _Connection.Schema != string.Empty)
                {
                    // A non-empty Schema in the settings overrides the default. A null or empty
                    // one keeps serial number plus "_default", for example 12345_default.
                    schema = _Connection.Schema;
                }
                return schema;
            }
        }

        /// <summary>
        /// returns/sets current schema name
        /// </summary>
        public static string CurrentSchema 
        {
            // Independent of SessionSchema. Setting it does not reopen the connection, unlike
            // SetSessionSchema.
            get { return _CurrentSchema; }
            set { _CurrentSchema = value; }
        }
        #endregion

        #region RDRW backup methods
        /// <summary>
        /// registers database connection object
        /// </summary>
        /// <param name="Database">IDatabase</param>
        /// <param name="PreserveOriginal">bool</param>
        /// <returns>void</returns>
        public static void RegisterDatabase(IDatabase Database, bool PreserveOriginal)
        {
            //if true, preserve original database object in a mirror object and assess to register new object,
            //need later for user recovery from netsense database mode and then restore
            if (PreserveOriginal && _MirrorDatabase==null)
            {
                // The mirror is captured only once, so later registrations still restore to the
                // first object. _Database must already exist or Clone throws
                // NullReferenceException.
                _MirrorDatabase = (IDatabase)_Database.Clone();
            }
            //regester it
            _Database = Database;
        }

        /// <summary>
        /// registers back database connection to original connection
        /// </summary>
        /// <returns>bool</returns>
        public static bool RegisterOriginalDatabase()
        {
            //check if empty, it should not normaly happen, but if, create DB object
            if (_MirrorDatabase == null)
            {
                // Without a mirror, the database object is rebuilt from the configuration file.
                Log.Instance.LogMsg("Invalid attempt to register original database , since Database object not yet created: try to access DB before creating the DB object", Log.Level.Warning);
                //try to create db since no original registered it might be lost somehow
                CreateDatabase();
            }
            else
            {
                //reregister
                _Database = (IDatabase)_MirrorDatabase.Clone();
            }

            // A clone is registered, so the mirror stays untouched and can be restored again. The
            // open only tests reachability: finally closes it, and the method returns true or
            // throws.
            try
            {
                _Database.OpenConnection();
                return true;
            }
            catch (Exception e)
            {
                //its a connection problem, can not connect to db after netsense restored back the settings
                throw new Exception(_ResManager.GetString("String5", BLShared.CurrentUICulture), e);
            }
            finally
            {
                //we need a light connection, so close it now..
                _Database.CloseConnection();
            }
        }
        #endregion
    }
}
