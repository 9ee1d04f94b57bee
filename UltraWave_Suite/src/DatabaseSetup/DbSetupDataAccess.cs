using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Database;
using UltraWave_Suite.Login;
using UltraWave_Suite.SystemReference;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Node;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.SurveyList.GARRALIA170Log;
using UltraWave_Suite.Event;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.Narration;
using UltraWave_Suite.Navigation;

namespace UltraWave_Suite.DatabaseSetup
{
    /// <summary>
    /// Data access object for doing dbsetup
    /// </summary>
    public class DbSetupDataAccess
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DbSetupDataAccess()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DbSetupDataAccess(DBConnection Connection)
        {
            // Create database connection
            try
            {
                // Sets up the shared database that later DAShared.GetDatabase calls return. The
                // parameterless constructor skips this and relies on it having been done earlier.
                DAShared.CreateDatabase(Connection);
            }
            catch (Exception Ex)
            {
                // Only the message is carried into the wrapper exception.
                throw new GARRALIAException(Ex.Message, "DbSetupDataAccess", "DbSetupDataAccess(Base_Classes.DBConnection Connection)");
            }
        }

        /// <summary>
        /// Check availability of the database connection
        /// </summary>
        /// <returns>true if successful, false otherwise</returns>
        public bool CheckDatabaseConnection()
        {
            try
            {
                return DAShared.CheckDatabaseConnection();
            }
            catch (DBUsedException DBUsedEx)
            {
                // DBUsedException passes through unwrapped so callers can catch it by type. Every
                // other exception is wrapped.
                throw DBUsedEx;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DbSetupDataAccess", "CheckDatabaseConnection()");
            }
        }

        /// <summary>
        /// Creates all the database objects like tables, index etc.
        /// </summary>
        /// <returns>true, on success</returns>
        public bool CreateDatabaseObjects()
        {
            try
            {
                //Initialize the Database Schema
                SysRefBusinessLogic SysRefBL = new SysRefBusinessLogic();
                // A false here stops before any table is created.
                if (SysRefBL.InitializeDatabaseSchema() == false)
                    return false;

                //Create the system reference object
                SysRefBL.InitializeReferences();
                // No transaction wraps these steps. An exception in any step stops the rest, and
                // objects created by earlier steps stay in place. Schema and system references are
                // always created first; the rest follow in this fixed order.
                SysRefBL = null;

                //Create the Login user tables and records
                LoginUserManager LoginUM = new LoginUserManager();
                LoginUM.InitializeLoginUser();

                //Create the Sysimage tables and records
                ImageBusinessLogic ImgBL = new ImageBusinessLogic();
                ImgBL.InitializeSysImage();

                SysConfigBusinessLogic SysConfBL = new SysConfigBusinessLogic();
                SysConfBL.InitializeSysConfig();

                //Create the Sensor/EOAData tables and records
                SensorBusinessLogic EOADataBL = new SensorBusinessLogic();
                EOADataBL.InitializeSensor();

                //Create the Grease Type tables and records
                GreaseBusinessLogic GreaseBL = new GreaseBusinessLogic();
                GreaseBL.InitializeGrease();

                //Create the Grease Gun Data tables and records
                GreaseGunBusinessLogic GreaseGunBL = new GreaseGunBusinessLogic();
                GreaseGunBL.InitializeGreaseGun();

                //Create the Alarm tables and records
                AlarmBusinessLogic AlarmBL = new AlarmBusinessLogic();
                AlarmBL.InitializeAlarm();

                //Create the Node Data tables and records
                NodeBusinessLogic NodeBL = new NodeBusinessLogic();
                NodeBL.InitializeNode();

                //Create the Operator tables and records
                OperatorBusinessLogic Operator = new OperatorBusinessLogic();
                Operator.InitializeOperator();

                //Create the Measurement tables and records
                MeasurementBusinessLogic MeasurementBL = new MeasurementBusinessLogic();
                MeasurementBL.InitializeMeasurement();

                //Create the Survey 170 tables and records
                SurveyListBusinessLogic SurveyListBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                // The same class builds separate objects for each survey list type, so both the
                // 170 and 270 calls are needed.
                SurveyListBL.InitializeSurveyList();

                //Create the Survey 270 tables and records
                SurveyListBusinessLogic SurveyPreBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                SurveyPreBL.InitializeSurveyList();

                //Create the Survey 170 log tables and records
                GARRALIA170LogBusinessLogic GARRALIA170LogBL = new GARRALIA170LogBusinessLogic();
                GARRALIA170LogBL.InitializeGARRALIA170Log();

                //Create the Event tables and records
                EventBusinessLogic EventBL = new EventBusinessLogic();
                EventBL.InitializeEvent();

                //Create the measurement Parameters tables and records
                MesParaBusinessLogic ParaValueHistBL = new MesParaBusinessLogic();
                ParaValueHistBL.InitializeMeasurePara();

                //Create the Cursor Coordinate Setting tables and records for domain and graphs
                DomainGraphBusinessLogic CursorCordinateBL = new DomainGraphBusinessLogic();
                CursorCordinateBL.InitializeCursorCordinate();

                //Create the Narrative tables and records
                NarrativeBusinessLogic NarrativeBL = new NarrativeBusinessLogic();
                NarrativeBL.InitializeNarrative();

                //Create the Navigation tables and records
                NaviBusinessLogic NaviBL = new NaviBusinessLogic();
                NaviBL.InitializeNavigation();

                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DbSetupDataAccess", "CreateDatabaseObjects()");
            }
        }

        /// <summary>
        /// InitializeDatabaseNeeded
        /// </summary>
        /// <returns></returns>
        public bool InitializeDatabaseNeeded()
        {
            try
            {
                SysConfigDataAccess SysConfigDataAccess = new SysConfigDataAccess();
                // An existing configuration object marks a database that was already set up, so
                // nothing is created.
                if (SysConfigDataAccess.IsConfigurationObjectExists())
                    return false;

                return true;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DbSetupDataAccess", "CreateDatabaseObjects()");
            }
        }

        /// <summary>
        /// Update the Database for the new Version
        /// </summary>
        public static bool VersionUpdate()
        {
            int NewVersion = 0;

            try
            {
                bool Result = false;
                // Starts one past the stored version so applied steps are not repeated. E.g.
                // stored 40 and latest 43 run steps 41, 42 and 43. With stored equal to latest,
                // nothing runs and false is returned.
                int CurrVersion = (int)BLShared.CurrentVersion + 1;
                int LatestVersion = BLShared.LatestVersion;
                NewVersion = CurrVersion;


                if (LatestVersion >= CurrVersion)
                {
                    // One transaction, begun below, covers all steps and the stored version
                    // number, so the database stays at the old version as a whole on failure. The
                    // file deletion at 27 and the layout reset at 43 are not undone by a rollback.
                    Log.Instance.LogMsg(_ResManager.GetString("String6", BLShared.CurrentUICulture), Log.Level.SplashMessage);
                    //Open Database connection
                    DAShared.GetDatabase().BeginTransaction();

                    // Every module is called for every version in the range, always in the order
                    // below. A module added to this loop also receives all earlier versions on an
                    // old database.
                    for (; NewVersion <= LatestVersion; NewVersion++)
                    {
                        //if file is not found it wont through an exception
                        if (NewVersion == 27) System.IO.File.Delete(BLShared.DockConfigFileName);

                        if (NewVersion == 43) BLShared.RemoveLayoutSettings();

                        // Grease Version Update
                        GreaseBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Grease Gun Sync Version Update
                        GreaseGunBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Node Version Update
                        NodeBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Measurement Setting Version Update
                        MesParaBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Survey 170 Log Version Update
                        GARRALIA170LogBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Domain Graph Version Update
                        DomainGraphBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // System Configuration Version Update
                        SysConfigBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Alarm Update 
                        AlarmBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Narrative version update
                        NarrativeBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Navi version update (Navigation)
                        NaviBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Measurement version update
                        MeasurementBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        //Image version update
                        ImageBusinessLogic.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // 170 Survey List Version Update
                        SurveyListBusinessLogic SurveyListBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170);
                        SurveyListBL.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // 270 Survey List Version Update
                        SurveyListBusinessLogic SurveyPreBL = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                        SurveyPreBL.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Sensor Version Update
                        SensorBusinessLogic SensorBL = new SensorBusinessLogic();
                        SensorBL.VersionUpdate((BLShared.UASVersions)NewVersion);

                        // Login User Version Update
                        LoginUserManager LoginUM = new LoginUserManager();
                        LoginUM.VersionUpdate((BLShared.UASVersions)NewVersion);
                    }

                    // Records LatestVersion, not the loop counter, inside the same transaction, so
                    // schema changes and version number commit together.
                    SysConfig Config = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings,
                                                                                                                                                SysConfigBusinessLogic.DefaultSettings.DatabaseVersion,
                                                                                                                                                LatestVersion.ToString());
                    SysConfigBusinessLogic BL = new SysConfigBusinessLogic();
                    BL.UpdateSystemSetting(Config, DAShared.GetDatabase().CurrentTransaction);
                    // CommitTransaction also closes the connection.
                    DAShared.GetDatabase().CommitTransaction(); //Commit all updates
                    // The cache is cleared and the version re-read only after the commit, so
                    // BLShared.CurrentVersion keeps the old value if anything above throws.
                    BL.ClearCache();
                    BLShared.ReadCurrentVersion();

                    Result = true;
                }
                // False means the database was already at the latest version.
                return Result;
            }
            catch (Exception Ex)
            {
                // Runs for any failure. If it came before BeginTransaction, this only logs a
                // warning and returns false before the wrapper is thrown.
                DAShared.GetDatabase().RollBackTransaction(); //Rollback all updates
                throw new GARRALIAException(Ex.Message, "DbSetupDataAccess", "VersionUpdate()");
            }
        }

        // Resource Manager for the setup strings
        private static ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.DatabaseSetup.DbSetupStrings", Assembly.GetExecutingAssembly());
    }
}
