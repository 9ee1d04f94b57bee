/*
 * Starts the desktop application by passing a fixed chain of checks before the main window opens.
 * It chooses the thread's display culture from stored start settings, registers three observers
 * with the shared Log, checks the licence and a serial-number list read from an embedded resource,
 * then makes sure the database configuration file exists and the database is ready. A failed check
 * shows a message and ends startup instead of reaching MainForm. Culture is chosen twice: once
 * from start configuration before logging exists, and again in SetCulture from layout settings
 * after the current user is loaded. MyHandler writes an exception and its inner exceptions to a
 * log file under the suite's folder.
 */
#region using directives

using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;

// Import all the required core classes to reduce the typing effort

using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.Base_Forms;
using UltraWave_Suite.Login;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;
using UltraWave_Suite.Database;

#endregion using directives

namespace UltraWave_Suite
{
    static class PredMainStart
    {
        /// <summary>
        /// Appends one block per exception in the chain, outermost first, to generalErrorLog.txt in
        /// the Log subfolder of BLShared.GetUASFolder(). An exception wrapping one inner exception
        /// produces two blocks. FileMode.Append creates the file if it is missing, but not the Log
        /// folder.
        /// </summary>
        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;

            StreamWriter x = new StreamWriter(new FileStream(BLShared.GetUASFolder() + "\\Log" + "\\generalErrorLog.txt", FileMode.Append));
            StringBuilder sb = new StringBuilder();
            while (e != null)
            {
                sb.AppendLine("Exception type: " + e.GetType().FullName);
                sb.AppendLine("Message       : " + e.Message);
                sb.AppendLine("Stacktrace:");
                sb.AppendLine(e.StackTrace);
                sb.AppendLine();
                e = e.InnerException;
            }
            // The whole text is built first and written in a single Write call before the stream
            // is closed.
            x.Write(sb.ToString());
            x.Close();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Declared outside the try so the catch and finally can tell whether a logger was ever
            // created. It stays null if a culture step throws first.
            Log oLogger = null;
            try
            {
                // Keeps a copy of the machine's culture in PCCulture before any code below
                // replaces thread or shared culture values.
                BLShared.PCCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();

                // Set Application wide culture settings.
                if (BLShared.StartConfigurations == null)
                {
                    //Default cultur settings
                    BLShared.CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                    // With no stored start configuration, formatting follows the machine culture
                    // while the UI language uses BLShared.DefaultCulture.
                    BLShared.CurrentUICulture = BLShared.DefaultCulture;
                }
                else
                {
                    // Now read start configuration stored value
                    if (BLShared.StartConfigurations.CultureID.HasValue)
                    {
                        //Read settings

                        //In some OS culture is not resolved. At this time use current culture as
                        //default culture.
                        try
                        {
                            // Builds the culture from the stored CultureID. If the system cannot
                            // resolve it, the catch falls back to a culture built from the thread
                            // culture's name.
                            BLShared.CurrentCulture = new CultureInfo(BLShared.StartConfigurations.CultureID.Value);
                        }
                        catch
                        {
                            BLShared.CurrentCulture = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
                        }
					    
						// With a stored ID, the UI language follows the same culture used for
						// formatting.
						BLShared.CurrentUICulture = BLShared.CurrentCulture;
                    }
                    else
                    {
                        //Default cultur settings
                        BLShared.CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                        BLShared.CurrentUICulture = BLShared.DefaultCulture;

                    }

                }

                // Only the UI culture is applied to the thread here. The thread's formatting
                // culture is left as it was, and BLShared.CurrentCulture is only stored.
                Thread.CurrentThread.CurrentUICulture = BLShared.CurrentUICulture;



                // Visual styles and text rendering must be set before the first window is created;
                // WinForms rejects SetCompatibleTextRenderingDefault once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Assigned to the outer variable so the catch and finally blocks can log to it and
                // terminate it.
                oLogger = Log.Instance;
                #region "Initialize User Check Form"

                Logger.FileLogger oFileLogger = new Logger.FileLogger();
                Logger.DebugLogger oDebugLogger = new Logger.DebugLogger();
                Logger.SplashLogger oSplashLogger = new Logger.SplashLogger();

                // The observers are registered before the first LogMsg call that follows.
                oLogger.RegisterObserver(oDebugLogger);
                oLogger.RegisterObserver(oFileLogger);
                oLogger.RegisterObserver(oSplashLogger);

                Log.Instance.LogMsg("Starting application.", Log.Level.Verbose);
                Log.Instance.LogMsg("Checking license information.", Log.Level.SplashMessage);

                Base_Classes.License.LicenseLogic oLicenceLogic = new Base_Classes.License.LicenseLogic();

                // With no active licence, the dialog result decides the path. Cancel asks to exit,
                // Ignore skips assigning a licence, and any other result runs the licence
                // validation again.
                if (!oLicenceLogic.CheckActiveLicence())
                {
                    Log.Instance.LogMsg("No valid software license.", Log.Level.Warning);

                    LicenceForm oLicenceForm = new LicenceForm() { ShowLanguageList = true };
                    DialogResult result = oLicenceForm.ShowDialog();

                    if ( result == DialogResult.Cancel)
                    {
                        // Application.Exit does not leave Main, so execution continues to the
                        // later active-licence check, which decides whether startup goes on.
                        oLogger.Terminate();
                        Application.Exit();
                        Application.DoEvents();
                    }
                    else if ( result == DialogResult.Ignore)
                    {
                        // skip the assign of license to user - for gas mode
                    }
                    else
                    {
                        // After the dialog closes with another result, the licence is validated
                        // again, and startup stops if it is still not active.
                        oLicenceLogic.CheckForValidLicence();

                        if (!oLicenceLogic.CheckActiveLicence())
                        {
                            MessageBox.Show("No valid software license active.",
                                    "License warning", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            // No Application.Run has started on this thread yet, so MessageLoop is
                            // false here and the Environment.Exit branch ends the process with
                            // code 1.
                            if (Application.MessageLoop)
                            {
                                oLogger.Terminate();
                                // WinForms app
                                Application.Exit();
                            }
                            else
                            {
                                oLogger.Terminate();
                                // Console app
                                System.Security.Permissions.SecurityPermission permission;
                                permission =
                                new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                                // Demand throws a SecurityException when the unmanaged-code
                                // permission is not granted; Environment.Exit is then skipped and
                                // control lands in the outer catch.
                                permission.Demand();
                                Environment.Exit(1);
                            }
                        }
                    }
                }


                if (oLicenceLogic.CheckActiveLicence())
                {
                    if (oLicenceLogic.CheckActiveLicence())
                    {
                        // Reads the embedded Auth.xml resource into a string and passes it, with
                        // the licence serial number, to BLShared.IsBlackListed. A listed serial
                        // shows a warning and ends the process the same way as the licence branch
                        // above.
                        Stream auth_file = Assembly.GetExecutingAssembly().GetManifestResourceStream("UltraWave_Suite.Resources.Auth.xml");
                        StreamReader auth_reader = new StreamReader(auth_file);
                        string auth_file_data = auth_reader.ReadToEnd();
                        auth_reader.Close();
                        auth_file.Close();

                        if (BLShared.IsBlackListed(Base_Classes.License.LicenseLogic.p_SerialNumber, auth_file_data))
                        {
                            MessageBox.Show("You are not allowed to use this UAS lite version." + "\n" + "Please contact your dealer to extend your support contract.",
                                   "License warning", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                            if (Application.MessageLoop)
                            {
                                oLogger.Terminate();
                                // WinForms app
                                Application.Exit();
                            }
                            else
                            {
                                oLogger.Terminate();
                                // Console app
                                System.Security.Permissions.SecurityPermission permission;
                                permission = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                                permission.Demand();
                                Environment.Exit(1);
                            }
                        }
                    }





                    #region "Database connection check"

                    Log.Instance.LogMsg("Checking database information.", Log.Level.SplashMessage);

                    // A missing configuration file sends the user through frmDbSetup in its own
                    // message loop. Main returns whether or not setup completes, so the
                    // application must be started again to use the new settings.
                    if (!File.Exists(XMLAppConfig.m_FileName))
                    {
                        //Database seetings not initialized
                        MessageBox.Show("Please initialize the database parameters.", "Database Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Log.Instance.LogMsg("Database parameters are not initialized.", Log.Level.Verbose);

                        frmDbSetup oDbSetup = new frmDbSetup();
                        // Application.Run blocks until the setup form closes; its CurrentStatus is
                        // read after that.
                        Application.Run(oDbSetup);

                        if (oDbSetup.CurrentStatus == BLShared.UIStatus.Completted)
                        {
                            Log.Instance.LogMsg("Database setup correctly with given parameters. Restart the application.", Log.Level.Verbose);
                            //Database setup completed correctly restart the application.
                            oLogger.Terminate();
                            Application.Exit();
                            Application.DoEvents();
                            return;
                        }
                        else
                        {
                            Log.Instance.LogMsg("No correct database setup with given parameters. Exiting application.", Log.Level.Verbose);
                            //Need to re-run database setup appliation.

                            oLogger.Terminate();
                            Application.Exit();
                            Application.DoEvents();
                            return;
                        }
                    }

                    DAShared.CreateDatabase();

                    



                    try
                    {
                        Log.Instance.LogMsg("Checking database connection.", Log.Level.SplashMessage);

                        // When the check passes, the version is read and the public schema may be
                        // moved. Only a successful move leads to a second readiness check.
                        DAShared.CheckDatabaseIsReady();

                        //Get the UAS version
                        BLShared.ReadCurrentVersion();
                        bool bMoved = BLShared.MovePublicSchemaToDefault();

                        if (bMoved == true)
                        {
                            Log.Instance.LogMsg("Moved public schema to default during start.", Log.Level.Verbose);
                            Log.Instance.LogMsg("Checking database connection after moving public schema to default.", Log.Level.SplashMessage);

                            //Check again since we have moved public schema to default schema
                            DAShared.CheckDatabaseIsReady();
                        }
                        

                    }
                    catch (DBUsedException dbEx)
                    {
                        // This catch must stay above the general Exception catch, because C#
                        // rejects a catch for a derived exception type placed after one for
                        // Exception. Its message is shown as is and startup ends.
                        MessageBox.Show(dbEx.Message);
                        if (Application.MessageLoop)
                        {
                            oLogger.Terminate();
                            // WinForms app
                            Application.Exit();
                        }
                        else
                        {
                            oLogger.Terminate();
                            // Console app
                            System.Security.Permissions.SecurityPermission permission;
                            permission =
                            new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                            permission.Demand();
                            Environment.Exit(1);
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        //Database connection refuesed.

                        #region "Entertain Db settings"
                        Log.Instance.LogMsg("Cannot connect to database: " + ex.Message, Log.Level.Error);

                        // Any other failure offers frmDbSetup. Both outcomes end startup, so a
                        // completed setup takes effect only on the next launch.
                        MessageBox.Show("Can not connect to the database. Please verify the database settings", "Database Exception", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        frmDbSetup oDbSetup = new frmDbSetup();
                        Application.Run(oDbSetup);

                        if (oDbSetup.CurrentStatus == BLShared.UIStatus.Completted)
                        {
                            //Database setup completed correctly restart the application.
                            if (Application.MessageLoop)
                            {
                                oLogger.Terminate();
                                // WinForms app
                                Application.Exit();
                            }
                            else
                            {
                                oLogger.Terminate();
                                // Console app
                                System.Security.Permissions.SecurityPermission permission;
                                permission =
                                new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                                permission.Demand();
                                Environment.Exit(1);
                            }

                            return;
                        }
                        else
                        {
                            if (Application.MessageLoop)
                            {
                                oLogger.Terminate();
                                // WinForms app
                                Application.Exit();
                            }
                            else
                            {
                                oLogger.Terminate();
                                // Console app
                                System.Security.Permissions.SecurityPermission permission;
                                permission =
                                new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                                permission.Demand();
                                Environment.Exit(1);
                            }
                            return;
                        }
                        #endregion "Entertain Db settings"

                    }



                    #endregion "Database connection check"

                    // Reached only after every licence and database check above has passed.
                    BLShared.CurrentUser = LoginUserManager.RetrieveSystemUser();


                    // Start configuration is saved before SetCulture replaces the shared culture
                    // values with those from layout settings.
                    BLShared.SaveStartConfiguration();
                    SetCulture();

                    MainForm appForm = new MainForm();
                    // MainForm is created minimized. Application.Run below blocks until it closes,
                    // after which the finally block terminates the logger.
                    appForm.WindowState = FormWindowState.Minimized;
                    appForm.Text = "Ultranalysis Suite lite";

                    // The licence holder text is appended to the title only when it is not empty.
                    // For example, a non-empty value yields the fixed title, then " Licensed to ",
                    // then that text.
                    if (oLicenceLogic.LoadUserLicenceString() !=string.Empty)
                        appForm.Text += " Licensed to " + oLicenceLogic.LoadUserLicenceString();

                    Application.Run(appForm);
                }
                #endregion

            }
            catch (Exception ex)
            {
                //Log exception - if only log is created
                if (oLogger != null)
                {
                    // Only the exception's own message is logged. The dialog below adds the first
                    // inner exception's message, but deeper inner exceptions are not shown.
                    oLogger.LogMsg(ex.Message, Log.Level.Error);
                }

                String sMsg = string.Empty;
                if (ex.InnerException != null)
                    sMsg = ex.InnerException.Message;


                MessageBox.Show("Error - " + ex.Message.ToString() + "\n\n" + sMsg + "\n\n Application will exit.", "Application Error");
            }
            finally
            {
                // Runs on every way out of the try, including the early returns, so the logger is
                // terminated whenever it was created.
                if (oLogger != null)
                    oLogger.Terminate();
            }
        }

        /// <summary>
        /// Chooses the culture again from layout settings read here, using the same rules as the
        /// start of Main. A stored CultureID sets both formatting and UI culture; otherwise the
        /// machine culture and DefaultCulture are used. Any exception sets BLShared.CurrentCulture
        /// and the thread's UI culture to copies of the thread's current culture, and leaves
        /// BLShared.CurrentUICulture as it stood.
        /// </summary>
        private static void SetCulture()
        {
                #region "Culture settings"

            try
            {
                BLShared.ReadLayoutSettings();
                if (BLShared.LayoutSettings != null)
                {
                    if (BLShared.LayoutSettings.CultureID.HasValue)
                    {
                        //Read settings

                        BLShared.CurrentCulture = new CultureInfo(BLShared.LayoutSettings.CultureID.Value);
                        BLShared.CurrentUICulture = BLShared.CurrentCulture;
                    }

                    
                    else
                    {
                        //Default cultur settings
                        BLShared.CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                        BLShared.CurrentUICulture = BLShared.DefaultCulture;

                    }
                }
                else
                {
                    //Default cultur settings
                    BLShared.CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                    BLShared.CurrentUICulture = BLShared.DefaultCulture;
                }

                Thread.CurrentThread.CurrentUICulture = BLShared.CurrentUICulture;
            }
            catch (Exception ex)
            {
                BLShared.CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                Thread.CurrentThread.CurrentUICulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            }
            #endregion "Culture settings"
        }
    }// Main class
}// Namespace
