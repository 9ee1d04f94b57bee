/*
 * Runs the PostgreSQL command-line tools as hidden child processes: pg_dump makes a backup and
 * pg_restore restores one, both against the database in DAShared.ConnectionSettings. ValidateData
 * checks the chosen file path first. Both operations find the tool folder under the application's
 * startup path through GetBacRecPath. Each connection value and the file path go through
 * QuoteArgument before they are formatted into the argument string. The caller supplies the
 * Process object, so whatever it set up on it stays in effect. Each method blocks until the tool
 * exits, logs the tool's standard error text, and rewraps any exception as GARRALIAException with
 * the class and method name.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

using System.Diagnostics;
using System.Security.Principal;
using System.Security.AccessControl;

using UltraWave_Suite.Database;

namespace UltraWave_Suite.BackupRestore
{
    /// <summary>
    /// Business logic for all attributes in z Backup/z Restore module.
    /// </summary>
    public partial class BacResBusinessLogic
    {
        /// <summary>
        /// Localized captions and messages come from the BackupRestoreStrings resource in this
        /// assembly. They are looked up with BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.BackupRestore.BackupRestoreStrings", Assembly.GetExecutingAssembly());

        private Statistics _Counter = new Statistics();
        private string _OpStat = string.Empty;
        private bool _OnlyMeasurement = false;

        private System.Collections.Generic.List<string> _ResMeasCatIDs = new System.Collections.Generic.List<string>();


        /// <summary>
        /// Mode of operation (Backup only, restore entire database, none available function in current form)
        /// </summary>
        public enum OperationModes
        {
            Backup,
            Restore,
            None
        }

        //***************************************************** 

        #region public funtions

        public bool ValidateData(string FilePath)
        {
            try
            {
                bool retVal = true;

                string _caption;

                // Only an exactly empty path shows the localized warning and returns false. A null
                // path is not equal to string.Empty, so it passes. Any non-empty text also passes,
                // with no check that the file exists.
                if (FilePath == string.Empty)
                {
                    _caption = _ResManager.GetString("z_capfilemissing", BLShared.CurrentUICulture);
                    MessageBox.Show(_ResManager.GetString("z_msgfilemissing", BLShared.CurrentUICulture), _caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    retVal = false;
                }

                return retVal;
            }
            catch ( Exception ex )
            {
                // Only the exception message is carried into GARRALIAException, together with the
                // class and method names.
                throw new GARRALIAException(ex.Message, "BacResBusinessLogic", "ValidateData(string FilePath)");
            }
        
            
        }

        /// <summary>
        /// Returns a relative folder that begins with a backslash, so callers can append it
        /// directly to Application.StartupPath. For example, a server version of 180002 gives
        /// "\Resources\BacRec\PostgreSQL18", and 170005 gives "\Resources\BacRec".
        /// </summary>
        private string GetBacRecPath()
        {
            string server_bin_dir = "\\Resources\\BacRec";

            int serverVersion = SystemConfig.SysConfigBusinessLogic.GetServerVersion();

            if (serverVersion >= 180000)
            {
                server_bin_dir += "\\PostgreSQL18";
            }

            return server_bin_dir;
        }

        /// <summary>
        /// Quotes a value as a single command line argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // A null value becomes an empty string, which produces two quote characters. The
            // argument therefore still takes its place in the command line.
            if (value == null)
                value = string.Empty;

            System.Text.StringBuilder sb = new System.Text.StringBuilder("\"");
            int backslashes = 0;
            // Backslashes are counted rather than written at once. How many must be emitted
            // depends on the character that follows them.
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Before a quote, the pending backslashes are doubled and one more is added to
                // escape the quote. Before any other character they are copied unchanged. Trace
                // for a\"b: 'a' gets no backslashes, the backslash raises the count to 1, the
                // quote gets 1*2+1 = 3 backslashes, and the result is "a\\\"b".
                sb.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                sb.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so they cannot escape the closing quote. For
            // example, C:\dir\ becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Tries to execute backup and checks controls after process exit.
        /// </summary>
        public void CreateEntireDatabaseBackup(string FilePath, string SchemaName, Process _Process)
        {
            string exeFile = "\\pg_dump.exe";

            string server_bin_dir = string.Empty;
            string exec_file = string.Empty;
            string param_str = string.Empty;
            string log_str = string.Empty;

            DBConnection connData = null;

            try
            {
                server_bin_dir = Application.StartupPath + GetBacRecPath();
                connData = DAShared.ConnectionSettings;

                // When no connection settings exist, the method returns without starting a process
                // and without an error.
                if ((server_bin_dir != string.Empty) && (connData != null))
                {
                    log_str = QuoteArgument(FilePath);

                    exec_file = server_bin_dir + exeFile;

                    // A non-empty schema name adds -n, which limits the dump to that schema.
                    // Otherwise the whole database is dumped. In both cases "-F c" writes the
                    // custom archive format, which pg_restore reads, and -v makes the tool report
                    // its progress on standard error.
                    if (SchemaName != string.Empty)
                    {
                        param_str = String.Format(" --host={0} --username={1} --port={2} --dbname={3} -F c -v -f {4} -n {5}",
                            QuoteArgument(connData.ServerHost), QuoteArgument(connData.UserName), QuoteArgument(connData.ServerPort), QuoteArgument(connData.Database), log_str, QuoteArgument(SchemaName));
                    }
                    else
                    {
                        param_str = String.Format(" --host={0} --username={1} --port={2} --dbname={3} -F c -v -f {4}",
                            QuoteArgument(connData.ServerHost), QuoteArgument(connData.UserName), QuoteArgument(connData.ServerPort), QuoteArgument(connData.Database), log_str);
                    }

                    _Process.StartInfo.FileName = exec_file;
                    _Process.StartInfo.Arguments = param_str;

                    // Redirecting standard error requires UseShellExecute to be false. The
                    // redirected stream is what is logged after exit.
                    _Process.StartInfo.RedirectStandardError = true;
                    _Process.StartInfo.UseShellExecute = false;
                    _Process.StartInfo.CreateNoWindow = true;
                    _Process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    // The variables are set on this process, so the child started next inherits
                    // them. pg_dump takes its password from PGPASSWORD. The variables stay set in
                    // this process after the method returns.
                    System.Environment.SetEnvironmentVariable("PGPORT", connData.ServerPort);
                    System.Environment.SetEnvironmentVariable("PGPASSWORD", connData.Password);

                    _Process.Start();
                    // The priority can only be changed once the process has started.
                    _Process.PriorityBoostEnabled = true;
                    _Process.PriorityClass = ProcessPriorityClass.High;

                    // Standard error is read to the end before waiting for exit. This keeps the
                    // verbose tool from stalling on a full pipe while this thread waits.
                    string err_log = _Process.StandardError.ReadToEnd();
                    // Returns only after the Exited handler has run, so the caller's status is set when this returns.
                    _Process.WaitForExit();
                    Log.Instance.LogMsg("Received from database backup - " + err_log, Log.Level.Verbose);


                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "BacResBusinessLogic", "CreateEntireDatabaseBackup(string FilePath)");
            }


        }

        /// <summary>
        /// Restores an archive into the configured database. "-c" tells pg_restore to drop existing
        /// objects before recreating them, and no schema filter is applied.
        /// </summary>
        public void RestoreEntireDatabase(string FilePath, Process _Process)
        {
            string exeFile = "\\pg_restore.exe";

            string server_bin_dir = string.Empty;
            string exec_file = string.Empty;
            string param_str = string.Empty;

            DBConnection connData = null;

            try
            {
                server_bin_dir = Application.StartupPath + GetBacRecPath();
                connData = DAShared.ConnectionSettings;

                if ((server_bin_dir != string.Empty) && (connData != null))
                {
                    // The parameter is reused to hold its quoted form, because the raw path is not
                    // needed again.
                    FilePath = QuoteArgument(FilePath);
                    exec_file = server_bin_dir + exeFile;

                    param_str = String.Format(" --host={0} --username={1} --port={2} --dbname={3} -c -v {4}",
                        QuoteArgument(connData.ServerHost), QuoteArgument(connData.UserName), QuoteArgument(connData.ServerPort), QuoteArgument(connData.Database), FilePath);

                    _Process.StartInfo.FileName = exec_file;
                    _Process.StartInfo.Arguments = param_str;
                    _Process.StartInfo.RedirectStandardError = true;
                    _Process.StartInfo.UseShellExecute = false;
                    _Process.StartInfo.CreateNoWindow = true;
                    _Process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    System.Environment.SetEnvironmentVariable("PGPORT", connData.ServerPort);
                    System.Environment.SetEnvironmentVariable("PGPASSWORD", connData.Password);

                    _Process.Start();
                    _Process.PriorityBoostEnabled = true;
                    _Process.PriorityClass = ProcessPriorityClass.High;


                    // As in the backup, standard error is drained before WaitForExit so the
                    // verbose output cannot fill the pipe and stall the tool.
                    string err_restore = _Process.StandardError.ReadToEnd();
                    // Returns only after the Exited handler has run, so the caller's status is set when this returns.
                    _Process.WaitForExit();

                    Log.Instance.LogMsg("Received from database restore - " + err_restore, Log.Level.Verbose);

                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "BacResBusinessLogic", "RestoreEntireDatabase(string FilePath)");
            }

        }

        #endregion
    }
}
