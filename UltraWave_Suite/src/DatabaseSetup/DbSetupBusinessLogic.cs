/*
 * Sets up the application's database and checks the local service that hosts it. The constructor
 * packs the connection fields into a DBConnection; only the InitDatabase type also builds a
 * DbSetupDataAccess, which opens the shared database through DAShared. The instance init methods
 * check the connection, may create every schema object, and then call ApplySettings to write the
 * connection into the XML app config. The static methods run a full create-and-upgrade, or probe
 * Windows services. ValidateService must run before DatabaseServicePath, because IsMatch records
 * the matched service name in static state that ServicePath then queries through WMI.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Management;
using System.Reflection;
using System.Resources;
using System.IO;

// Specific user defined classes
using UltraWave_Suite.Database;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;

namespace UltraWave_Suite.DatabaseSetup
{
    /// <summary>
    /// Business logic class for initilizing the application.
    /// It should do all the necessary work for doing the
    /// database operation.
    /// </summary>
    public class DbSetupBusinessLogic
    {
        // Resource Manager for the setup strings
        private static ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.DatabaseSetup.DbSetupStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Both substrings are tested with string.Contains, which is case-sensitive, so a service
        /// named "PostgreSQL-x64" matches neither.
        /// </summary>
        private static string _SearchServiceName = "postgresql";
        private static string _SearchServiceName2 = "pgsql";
        /// <summary>
        /// Written only by IsMatch while ValidateService scans services. It is static, so it keeps
        /// the last found name across calls and instances.
        /// </summary>
        private static string _RealServiceName = string.Empty;

        /// <summary>
        /// Specific setup type defintions
        /// </summary>
        public enum SetupTypes
        {
            InitDatabase,
            /// <summary>
            /// With this type the constructor builds no data-access object, so only ApplySettings
            /// can be used on the instance.
            /// </summary>
            ApplaySetting
        }

        /// <summary>
        /// Stays null unless the setup type is InitDatabase; ForceInitializeDatabase and
        /// InitializeDatabase dereference it.
        /// </summary>
        private DbSetupDataAccess _DataAccess;
        private DBConnection _Connection;

        /// <summary>
        /// Constructor
        /// </summary>
        public DbSetupBusinessLogic(SetupTypes Type,
                        string DbProvider
                        , string ServerHostName
                        , string ServerPort
                        , string DatabaseName
                        , string SchemaName
                        , string DbUserName
                        , string UserPassword)
        {
            try
            {
                _Connection = new DBConnection();
                _Connection.Provider = DbProvider;
                _Connection.ServerHost = ServerHostName;
                _Connection.ServerPort = ServerPort;
                _Connection.Database = DatabaseName;
                _Connection.Schema = SchemaName;
                _Connection.UserName = DbUserName;
                _Connection.Password = UserPassword;

                // DbSetupDataAccess's constructor calls DAShared.CreateDatabase, so this step sets
                // the shared database every later data-access call uses.
                if (Type == SetupTypes.InitDatabase)
                    _DataAccess = new DbSetupDataAccess(_Connection);
            }
            catch (Exception Exc)
            {
                Log.Instance.LogMsg("Error creating database object: " + Exc.Message, Log.Level.Error);
                throw Exc;
            }
        }

        /// <summary>
        /// This method intilize the database if not inialized
        /// </summary>
        /// <returns>binary result of this call</returns>
        public bool ForceInitializeDatabase()
        {
            try
            {
                // Stays false when the connection check fails, so nothing is created or stored in
                // that case.
                bool Result = false;

                if (_DataAccess.CheckDatabaseConnection())
                {
                    //Moved public schema to default to avoid syncing up time.
                    if (BLShared.MovePublicSchemaToDefault())
                        Log.Instance.LogMsg("Moved public schema to default during ForceInitializeDatabase.", Log.Level.Verbose);

                    // No InitializeDatabaseNeeded check here: objects are always created, and
                    // settings are stored only if creation returns true.
                    if (_DataAccess.CreateDatabaseObjects())
                        Result = ApplySettings();
                }
                return Result;
            }
            catch (Exception Exc)
            {
                Log.Instance.LogMsg("Error creating database object: " + Exc.Message, Log.Level.Error);
                throw Exc;
            }
        }

        /// <summary>
        /// This method intilize the database if not inialized
        /// </summary>
        /// <returns>binary result of this call</returns>
        public bool InitializeDatabase(bool ReInintAllowed)
        {
            try
            {
                bool Result = false;

                // Outcomes: no connection gives false; ReInintAllowed false stores settings only;
                // when allowed and a configuration object already exists, only settings are
                // stored; otherwise objects are created first, and settings are stored if that
                // succeeds.
                if (_DataAccess.CheckDatabaseConnection())
                {
                    if (ReInintAllowed)
                    {
                        //Moved public schema to default to avoid syncing up time.
                        if (BLShared.MovePublicSchemaToDefault())
                            Log.Instance.LogMsg("Moved public schema to default during InitializeDatabase.", Log.Level.Verbose);

                        if (_DataAccess.InitializeDatabaseNeeded())
                        {
                            if (_DataAccess.CreateDatabaseObjects())
                                Result = ApplySettings();
                        }
                        else
                            Result = ApplySettings();
                    }
                    else
                        Result = ApplySettings();
                }
                else Result = false;
                return Result;
            }
            catch (Exception Exc)
            {
                Log.Instance.LogMsg("Error initializing database object: " + Exc.Message, Log.Level.Error);
                throw Exc;
            }
        }

        /// <summary>
        /// Method that checks the version of the database and do the necessary update.
        /// </summary>
        /// <returns></returns>
        public static bool InitializeAndUpdateDatabase()
        {
            try
            {
                bool Result = false;
                // The parameterless constructor opens nothing, so this works on whatever database
                // DAShared already holds.
                DbSetupDataAccess DataAccess = new DbSetupDataAccess();
                if (DataAccess.CreateDatabaseObjects())
                {
                    // VersionUpdate starts at CurrentVersion + 1, so resetting to Initial makes it
                    // replay every upgrade step up to LatestVersion.
                    BLShared.CurrentVersion = BLShared.UASVersions.Initial; //initilaize the database to initial version
                    Result = NewVersionUpdates();
                }
                return Result;
            }
            catch (Exception Exc)
            {
                Log.Instance.LogMsg("Error initializing database object: " + Exc.Message, Log.Level.Error);
                throw Exc;
            }
        }

        /// <summary>
        /// Updates the Database for the new version Updates
        /// </summary> 
        public static bool NewVersionUpdates()
        {
            try
            {
                // Any failure is rethrown as a GARRALIAException that carries only the original
                // message.
                return DbSetupDataAccess.VersionUpdate();
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DbSetupBusinessLogic", "NewVersionUpdates()");
            }
        }

        /// <summary>
        /// ApplySettings
        /// </summary>
        /// <returns></returns>
        public bool ApplySettings()
        {
            try
            {
                // Uses the connection given to the constructor, including its password, as the
                // settings to store.
                return ApplySettings(_Connection);
            }
            catch (Exception Exc)
            {
                Log.Instance.LogMsg("storing database configuration parameters.", Log.Level.Error);
                throw Exc;
            }
        }

        /// <summary>
        /// ApplySettings
        /// </summary>
        /// <returns></returns>
        public static bool ApplySettings(DBConnection Connection)
        {
            try
            {
                // Either returns true or throws; this method never returns false.
                XMLAppConfig AppConfig = new XMLAppConfig();
                AppConfig.StoreDataBaseParameters(Connection);
                Log.Instance.LogMsg("frmDbSetup: Database connection was successful. Need to restart the Application", Log.Level.Verbose);
                return true;
            }
            catch (Exception Exc)
            {
                Log.Instance.LogMsg("storing database configuration parameters.", Log.Level.Error);
                throw Exc;
            }
        }

        /// <summary>
        /// Validate whether postgreSQL is running on the given host or not 
        /// </summary>
        /// <param name="HostName">Hostname or IP</param>
        /// <returns>if running true else false</returns>
        public static bool ValidateService(string HostName)
        {
            String sMachineName = String.Empty;

            if (HostName == "localhost")
            {
                // Get the computer name to host the service.
                sMachineName = System.Windows.Forms.SystemInformation.ComputerName;
            }
            else
            {
                sMachineName = HostName;
                return true; //If not localhost, skip verification process.
            }

            try
            {
                //Identify all the services in the host computer 
                if (Array.Exists<ServiceController>(ServiceController.GetServices(sMachineName), new Predicate<ServiceController>(IsMatch)))
                {
                    ServiceController ThisService = new ServiceController(_RealServiceName, sMachineName);

                    if (ThisService.Status != ServiceControllerStatus.Running)
                    {
                        //Log service not available
                        Log.Instance.LogMsg("frmDbSetup: PostGreSQL Service is currently not running on the given host.", Log.Level.Error);

                        //Do you want to start the service?
                        if (MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n"),
                                                                _ResManager.GetString("String2", BLShared.CurrentUICulture),
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Start only requests the start; the loop then re-reads the status
                            // with Refresh until it is Running or five seconds have passed since
                            // the request.
                            TimeSpan ServiceStartTimeOut = new TimeSpan(0, 0, 5);
                            DateTime ServiceStartDate = DateTime.Now;

                            ThisService.Start();

                            while (ThisService.Status != ServiceControllerStatus.Running)
                            {
                                ThisService.Refresh();
                                if (DateTime.Now.Subtract(ServiceStartDate) >= ServiceStartTimeOut)
                                {
                                    break;
                                }
                            }
                            // The result depends only on the status read last; a service still
                            // starting after five seconds counts as failed.
                            if (ThisService.Status == ServiceControllerStatus.Running)
                            {
                                Log.Instance.LogMsg("frmDbSetup: PostGreSQL Service is sucessfully started on the given host.", Log.Level.Error);
                                return true;
                            }
                            else
                            {
                                Log.Instance.LogMsg("frmDbSetup: PostGreSQL Service starts, failed on the given host.", Log.Level.Error);
                                // Error message to user no service is officially running
                                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture),
                                                _ResManager.GetString("String14", BLShared.CurrentUICulture),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);

                                return false;
                            }
                        }
                        else
                        {
                            // Declining the prompt leaves the service stopped and reports false
                            // without a further message.
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // No installed service name contained either search string.
                    MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture),
                                                _ResManager.GetString("String4", BLShared.CurrentUICulture),
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return false;
                }
            }
            catch (Exception Exc)
            {
                // Any error, such as a failed remote service query, is shown to the user and
                // reported as false rather than thrown.
                MessageBox.Show(Exc.Message.ToString(), _ResManager.GetString("String5", BLShared.CurrentUICulture),
                                                                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Method that gets the working folder of the complete service.
        /// </summary>
        /// <param name="HostName"> computer name to host the service</param>
        /// <returns></returns>
        public static string DatabaseServicePath(string HostName)
        {
            // For a non-localhost host ValidateService returns true without scanning, so the path
            // lookup uses whatever name an earlier call left, or the empty string.
            if (ValidateService(HostName))
                return ServicePath(_RealServiceName);
            else
                return String.Empty;
        }

        /// <summary>
        /// Verify whether the given service is present on the current systetm or not.
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        private static bool IsMatch(ServiceController sc)
        {
            if (sc.ServiceName.Contains(_SearchServiceName2) || sc.ServiceName.Contains(_SearchServiceName))
            {
                _RealServiceName = sc.ServiceName.ToString();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Service path from the service account name
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        private static String ServicePath(string serviceName)
        {
            string value = null;
            try
            {
                // Backslashes and double quotes are escaped so the name sits safely inside the
                // quoted WQL string literal; a null name becomes empty.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher
                    ("SELECT PathName from Win32_Service where Name =\""
                     + (serviceName ?? String.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""))
                {
                    // If several rows come back, the last one's PathName wins; with none, value
                    // stays null.
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        value = obj["PathName"].ToString();
                    }
                }

                //Get the directory name only, including the process name data
                if (!String.IsNullOrEmpty(value))
                {
                    // PathName may start with a quote when the path has spaces; it is removed so
                    // GetDirectoryName sees a plain path.
                    value = value.TrimStart('"');
                    // Cuts after the first "exe" in any case, then takes the directory:
                    // "C:\Apps\db\bin\server.exe" -N x gives "C:\Apps\db\bin". If "exe" is absent,
                    // IndexOf's -1 plus 3 keeps only the first two characters.
                    value = Path.GetDirectoryName(value.Substring(0, (value.IndexOf("exe", StringComparison.OrdinalIgnoreCase) + 3)));
                }
            }
            catch (Exception Exc)
            {
                // Errors are shown, not thrown; value keeps whatever it held when the error
                // occurred.
                MessageBox.Show(Exc.Message.ToString(),
                                                     _ResManager.GetString("String5", BLShared.CurrentUICulture),
                                                                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Null when no service row was found, otherwise the service's directory.
            return value;
        }
    }
}
