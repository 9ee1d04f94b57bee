/*
 * Dialog that runs either a whole-database backup or a whole-database restore, chosen by the
 * OperationModes value given to the constructor and fixed for the life of the form. Load sets the
 * title and shows only the group box and action button for that mode, and Browse, Backup, Restore
 * and the worker all branch on the same mode. Backup or Restore validates the chosen path, shows
 * the wait message and starts the background worker. The worker's DoWork creates a Process, hooks
 * its Exited event and hands it to BacResBusinessLogic along with the path. The Exited handlers
 * record Completted or ErrorOccured in _CurrentStatus, which callers read through
 * GetCurrentStatus. RunWorkerCompleted logs any worker error and closes the form, while
 * FormClosing refuses to close as long as the worker is busy.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.BackupRestore
{
    public partial class frmEntDatabase : Form
    {
        #region "Attributes"

        /// <summary>
        /// Backup Restore Manager
        /// </summary>
        private BacResBusinessLogic _BRManager = new BacResBusinessLogic();
        /// <summary>
        /// Titles, prompts and error texts all come from this resource set, looked up with
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.BackupRestore.BackupRestoreStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Operation mode of current form
        /// </summary>
        private BacResBusinessLogic.OperationModes _CurrentMode;
        /// <summary>
        /// The outcome reported to the caller through GetCurrentStatus. It is None until an Exited
        /// handler sets Completted or ErrorOccured, and it is reset to None when the user closes
        /// with the button or Escape.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus;
        
        #endregion
        #region "Constructor"

        /// <summary>
        /// Constructor
        /// </summary>
        public frmEntDatabase()
        {
            try
            {
                // With mode None, Load applies no mode-specific layout, and Enter, Browse and the
                // worker do nothing, because each of them only acts on Backup or Restore.
                this._CurrentMode= BacResBusinessLogic.OperationModes.None;
                this._CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Every handler in this form wraps failures the same way: it passes the original
                // message together with the form name and the method signature, so the log shows
                // where the failure arose.
                throw new GARRALIAException(ex.Message, "frmEntDatabase", "frmEntDatabase()");
            }
        }

        /// <summary>
        /// Defined Mode Constructor
        /// </summary>
        /// <param name="CurrentMode">Current Mode UIMode</param>
        public frmEntDatabase(BacResBusinessLogic.OperationModes CurrentMode)
        {
            try
            {
                // The mode must be set before Load runs, since Load reads it to choose the title
                // and the layout.
                this._CurrentMode = CurrentMode;
                this._CurrentStatus = BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEntDatabase","frmEntDatabase(BacResBusinessLogic.OperationModes CurrentMode)");
            }
        }
        #endregion
        #region "Private Methods"

        private string GetFormText()
        {
            try
            {
                string MMText = string.Empty;
                // For example, Restore mode picks z_txtrestore, while None or any other value
                // falls through to the combined z_txtbackuprestore title.
                switch (this._CurrentMode)
                {
                    case BacResBusinessLogic.OperationModes.Backup:
                                                 
                        MMText = this._ResManager.GetString("z_txtbackup", BLShared.CurrentUICulture);
                        break;
                    case BacResBusinessLogic.OperationModes.Restore:
                       
                        MMText = this._ResManager.GetString("z_txtrestore", BLShared.CurrentUICulture);
                        break;
                    default:
                        MMText = this._ResManager.GetString("z_txtbackuprestore", BLShared.CurrentUICulture);
                        break;
                }

                return MMText;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"GetFormText()");
            }
        }
        #endregion

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether the operation finished,
        /// failed or was abandoned.
        /// </summary>
        public BLShared.UIStatus GetCurrentStatus
        {
            get { return this._CurrentStatus; }
        }

        #region "Event Handlers"
        /// <summary>
        /// Handles Form Load
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">e object</param>
        private void frmEntDatabase_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = GetFormText();

                if (this._CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                {

                    SystemConfig.SysConfigBusinessLogic _SysConfigManager = new SystemConfig.SysConfigBusinessLogic();
                    gbBackup.Visible = true;
                    gbRestore.Visible = false;
                    cmdBackup.Visible = true;
                    cmdRestore.Visible = false;
                    // Shrinks the form to the visible group box plus room for the buttons and the
                    // message. For example, a 120-pixel box gives a 220-pixel form. Restore uses a
                    // 90-pixel margin instead.
                    this.Height = this.gbBackup.Height + 100;
                }
                else if (this._CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                {
                    gbRestore.Visible = true;
                    gbBackup.Visible = false;
                    cmdRestore.Visible = true;
                    cmdBackup.Visible = false;
                    this.Height = this.gbRestore.Height + 90;
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"frmEntDatabase_Load(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Handles Close button Click
        /// </summary>
        /// <param name="sender">sender Object</param>
        /// <param name="e">e object</param>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing with the button marks the operation as not performed. FormClosing can
                // still cancel the close while the worker is running.
                this._CurrentStatus = BLShared.UIStatus.None;
                this.Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"cmdClose_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Method to browse the file
        /// </summary>
        private void Browse()
        {
            try
            {
                // Both browse buttons are wired to this method, so the dialog that opens depends
                // only on the mode, not on which button was pressed.
                if (this._CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                {
                    fdBackupFile.DefaultExt = "backup";
                    fdBackupFile.Filter = "Backup File|*.backup";
                    fdBackupFile.ShowDialog();
                    if (fdBackupFile.FileName != string.Empty)
                    {
                        this.txtBackupFilePath.Text = fdBackupFile.FileName;
                    }
                    // Because FileName is cleared after each use, a cancelled dialog leaves it
                    // empty, and the text box keeps its earlier path.
                    fdBackupFile.FileName = string.Empty;
                }
                else if (this._CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                {
                    fdOpenBackup.DefaultExt = "backup";
                    // Restore also offers an All Files filter, so backup files with other
                    // extensions can be picked.
                    fdOpenBackup.Filter = "Backup File|*.backup|All Files|*.*";

                    fdOpenBackup.ShowDialog();
                    if (fdOpenBackup.FileName != string.Empty)
                    {
                        this.txtRestoreFilePath.Text = fdOpenBackup.FileName;
                    }
                    fdOpenBackup.FileName = string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"Browse()");
            }

        }

        /// <summary>
        /// Browse event handler
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">e object</param>
        private void cmdResBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                this.Browse();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"cmdResBrowse_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Method to perform backup operation
        /// </summary>
        private void Backup()
        {
            try
            {
                // When validation fails nothing further happens here, so the worker is started
                // only for a path that ValidateData accepts.
                if (_BRManager.ValidateData(this.txtBackupFilePath.Text.Trim())) {

                    this.lblMsg.Visible = true;
                    this.Cursor = Cursors.WaitCursor;
                    // Repaints the message label and the cursor now, before the worker starts.
                    this.Update();
                    backgroundWorker1.RunWorkerAsync();  
               }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"Backup()");
            }
        }
        /// <summary>
        /// Backup Event Handler
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">e object</param>
        private void cmdBackup_Click(object sender, EventArgs e)
        {
            try
            {
                this.Backup();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"cmdBackup_Click(object sender, EventArgs e)");
            }
        }

        private void Restore()
        {
            try
            {
                if (this._BRManager.ValidateData(this.txtRestoreFilePath.Text.Trim()))
                {
                    // The resource text stores line breaks as a backslash followed by n, so these
                    // are turned into real newlines before display.
                    string msg = _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string cap = _ResManager.GetString("String4", BLShared.CurrentUICulture);

                    // Restore starts only after the user answers Yes. Answering No leaves the form
                    // open and unchanged.
                    if (MessageBox.Show((msg), (cap), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.lblMsg.Visible = true;                
                        this.Cursor = Cursors.WaitCursor;
                        this.Update();

                        backgroundWorker1.RunWorkerAsync();
                    };
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"Restore()");
            }
        }
        /// <summary>
        /// Handles Restore Button Click
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">e object</param>
        private void cmdRestore_Click(object sender, EventArgs e)
        {
            try
            {
                this.Restore();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"cmdRestore_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Handles key down event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">e Object</param>
        private void frmEntDatabase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set on the form, so these keys reach this handler even when a
                // child control has focus.
                if (e.KeyCode == Keys.Escape)
                {
                    this._CurrentStatus = BLShared.UIStatus.None;
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Enter takes the same path as the action button for the current mode,
                    // including validation and, for a restore, the confirmation prompt.
                    if (this._CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                    {
                        this.Backup();
                    }
                    else if (this._CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                    {
                        this.Restore();
                    }
                }
                else if (e.Control == true && e.KeyCode == Keys.F)
                {
                    // Ctrl+F matches the Browse [Ctrl+F] tooltip shown on both browse buttons.
                    this.Browse();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name,"frmEntDatabase_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        /// <summary>
        /// Handles Restore Process Exited Event
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">e object</param>
        private void RestoreProcess_Exited(object sender, EventArgs e)
        {
            // The sender is the Process that DoWork created and handed to RestoreEntireDatabase.
            Process RestoreProcess = sender as Process;

            if (RestoreProcess != null)
            {
                // An exit code of zero counts as success. Any other code sets ErrorOccured and
                // shows a warning.
                if (RestoreProcess.ExitCode == 0)
                {
                    this._CurrentStatus = BLShared.UIStatus.Completted;
                }
                else
                {
                    this._CurrentStatus = BLShared.UIStatus.ErrorOccured;
                    StringBuilder Result = new StringBuilder(new StreamReader((RestoreProcess.StandardError.BaseStream)).ReadToEnd());

                    
                    // The message is built from several resource strings, and only String10 has
                    // its escaped line breaks converted.
                    string msg = this._ResManager.GetString("String5", BLShared.CurrentUICulture)+ "\n\n"+this._ResManager.GetString("String10", BLShared.CurrentUICulture).Replace("\\n", "\n") + "\n"+ this._ResManager.GetString("String9", BLShared.CurrentUICulture) + "\n\n" + this._ResManager.GetString("String11", BLShared.CurrentUICulture);
                    string cap = this._ResManager.GetString("String6", BLShared.CurrentUICulture);

                    MessageBox.Show((msg), (cap), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // DoWork runs on a thread-pool thread, so the path text boxes are read through
                // Invoke on the UI thread rather than touched directly.
                if (this._CurrentMode == BacResBusinessLogic.OperationModes.Restore)
                {
                    Process RestoreProcess = new Process();
                    // Exited fires only when EnableRaisingEvents is set, and the handler is
                    // attached before the process is handed to the business logic.
                    RestoreProcess.EnableRaisingEvents = true;
                    RestoreProcess.Exited += new EventHandler(RestoreProcess_Exited);
                    this._BRManager.RestoreEntireDatabase((string)this.Invoke(new Func<string>(() => this.txtRestoreFilePath.Text.Trim())), RestoreProcess);
                }
                else if (this._CurrentMode == BacResBusinessLogic.OperationModes.Backup)
                {
                    Process BackupProcess = new Process();
                    BackupProcess.EnableRaisingEvents = true;
                    BackupProcess.Exited += new EventHandler(BackupProcess_Exited);
                    // Backup also passes the session schema from DAShared along with the target
                    // path.
                    this._BRManager.CreateEntireDatabaseBackup((string)this.Invoke(new Func<string>(() => this.txtBackupFilePath.Text.Trim())), Database.DAShared.SessionSchema, BackupProcess);
                }
                
   

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void BackupProcess_Exited(object sender, EventArgs e)
        {
            Process BackupProcess = sender as Process;

            if (BackupProcess != null)
            {
                // As with restore, zero means success. Any other exit code sets ErrorOccured and
                // shows an error box.
                if (BackupProcess.ExitCode == 0)
                {
                    this._CurrentStatus = BLShared.UIStatus.Completted;
                }
                else
                {
               
                 
                        this._CurrentStatus = BLShared.UIStatus.ErrorOccured;
                        string msg = this._ResManager.GetString("String7", BLShared.CurrentUICulture) + "\n" + this._ResManager.GetString("String9", BLShared.CurrentUICulture);
                        string cap = this._ResManager.GetString("String8", BLShared.CurrentUICulture);
                        MessageBox.Show((msg), (cap), MessageBoxButtons.OK, MessageBoxIcon.Error);                  
                }
            }

         

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The cursor is reset first, so it returns to normal even when the worker failed.
                this.Cursor = Cursors.Default;

                // An exception thrown in DoWork arrives here as e.Error. It is only logged, and
                // the form still closes.
                if (e.Error != null)
                {
                    Log.Instance.LogMsg(e.Error.Message.ToString() + "frmEntDatabase - backgroundWorker1_RunWorkerCompleted", Log.Level.Error);
                }

                // By the time this handler runs, the worker no longer reports busy, so FormClosing
                // lets this close go through.
                this.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void frmEntDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here keeps the form, which the Invoke calls in DoWork rely on, alive
            // until the worker finishes. Escape, the Close button and the window's close box all
            // pass through this check.
            if (backgroundWorker1.IsBusy == true)
                e.Cancel = true;
        }
    }
}
