/*
 * Backs up a selected database's tree structure to an XML file, or restores one from a file,
 * depending on the operation mode passed to the constructor. On load it sets the title and hides
 * the other mode's group box and button. It then fills the database combo with database views,
 * leaving out the rescue database. Buttons and keyboard shortcuts share the Backup, Restore and
 * browse helpers, which pass the trimmed path to the business-logic object; a true result marks
 * the status completed and closes the form. Callers read GetCurrentStatus and GetStatistics after
 * the dialog closes, and the constructors and methods rewrap any exception as a GARRALIAException
 * naming the form and method.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using Infragistics.Win.UltraWinEditors;


namespace UltraWave_Suite.BackupRestore
{
    public partial class frmTreeStructure : Form
    {
        #region Members
        /// <summary>
        /// Looks up the three localized window titles by key in the BackupRestoreStrings resources
        /// of this assembly.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.BackupRestore.BackupRestoreStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Does the actual backup and restore work; its Statistics string stays readable through
        /// GetStatistics after the form closes.
        /// </summary>
        BacResBusinessLogic _BRManager = new BacResBusinessLogic();
        /// <summary>
        /// Fixed at construction and read by Load, the title and the Return and Ctrl+F shortcuts;
        /// None leaves both panels visible and makes those two shortcuts do nothing.
        /// </summary>
        BacResBusinessLogic.OperationModes _CurrentMode;
        /// <summary>
        /// Becomes Completted only after a successful backup, demo backup or restore; the Close
        /// button and Escape set it back to None.
        /// </summary>
        Base_Classes.BLShared.UIStatus _CurrentStatus;
        #endregion

        #region Constructors

        #region frmTreeStructure
        /// <summary>
        /// With no mode given, the dialog keeps both the backup and restore panels and uses the
        /// combined backup/restore title.
        /// </summary>
        public frmTreeStructure()
        {
            try
            {
                _CurrentMode = BacResBusinessLogic.OperationModes.None;
                _CurrentStatus = Base_Classes.BLShared.UIStatus.None;

                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeStructure", "frmTreeStructure()");
            }
        }
        #endregion

        #region frmTreeStructure(BacResBusinessLogic.OperationModes CurrentMode)
        /// <summary>
        /// The caller's mode decides which panel Load hides and which action Return runs.
        /// </summary>
        public frmTreeStructure(BacResBusinessLogic.OperationModes CurrentMode)
        {
            try
            {

                _CurrentMode = CurrentMode;
                _CurrentStatus = Base_Classes.BLShared.UIStatus.None;

                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeStructure", "frmTreeStructure(BacResBusinessLogic.OperationModes CurrentMode)");
            }
        }
        #endregion
        #endregion

        #region Methods

        #region High level UI

        #region BackupFormUI
        private void BackupFormUI()
        {
            try
            {
                // Only the restore controls are hidden; the backup panel and its button keep their
                // designed positions.
                gbRestore.Visible = false;
                cmdRestore.Visible = false;

                // Form height is the backup group box height plus a fixed 70 pixels, so resizing
                // that box in the designer also changes the dialog height.
                this.Height = gbBackup.Height + 70;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion

        #region RestoreFormUI
        private void RestoreFormUI()
        {
            try
            {
                gbBackup.Visible = false;
                cmdBackup.Visible = false;

                // Same sizing rule as the backup layout, using the restore group box height plus
                // 70 pixels.
                this.Height = gbRestore.Height + 70;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion

        #region CreateUI
        private void CreateUI()
        {
            try
            {
                // Modes other than Backup and Restore match no case, so nothing is hidden and the
                // designed layout with both panels stays.
                switch (_CurrentMode)
                {
                    case BacResBusinessLogic.OperationModes.Backup:
                        BackupFormUI();
                        break;
                    case BacResBusinessLogic.OperationModes.Restore:
                        RestoreFormUI();
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion

        #region GetFormText
        private string GetFormText()
        {
            try
            {
                string formText = string.Empty;

                switch (_CurrentMode)
                {
                    case BacResBusinessLogic.OperationModes.Backup:
                        formText = _ResManager.GetString("z_backuptree", Base_Classes.BLShared.CurrentUICulture);
                        break;
                    case BacResBusinessLogic.OperationModes.Restore:
                        formText = _ResManager.GetString("z_restoretree", Base_Classes.BLShared.CurrentUICulture);
                        break;
                    // Covers None and any other mode, matching the case in CreateUI where both
                    // panels stay visible.
                    default:
                        formText = _ResManager.GetString("z_backuprestoretree", Base_Classes.BLShared.CurrentUICulture);
                        break;
                }

                return formText;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion            

        #endregion

        #region Low level UI
        #region GetCurrentStatus
        /// <summary>
        /// Read by the caller once the dialog is closed: Completted means the last operation
        /// returned true, None means the user closed or cancelled.
        /// </summary>
        public Base_Classes.BLShared.UIStatus GetCurrentStatus
        {
            get
            {
                return _CurrentStatus;
            }
        }
        #endregion

        #region GetStatistics
        /// <summary>
        /// Passes through the business logic's Statistics string unchanged; this form never sets or
        /// formats it.
        /// </summary>
        public string GetStatistics
        {
            get
            {
                return _BRManager.Statistics;
            }
        }
        #endregion

        #region frmTreeStructure_Load
        private void frmTreeStructure_Load(object sender, EventArgs e)
        {
            try
            {
                // The title is set from the mode before the layout is trimmed.
                this.Text = GetFormText();

                CreateUI();

                Node.NodeBusinessLogic NodeManager = new Node.NodeBusinessLogic();
                // The list is fetched fresh on every load and then edited in place before binding.
                System.Collections.Generic.List<Views.Node.DatabaseView> dbViews = NodeManager.RetrieveDatabaseViews();

                // Searching for the rescue database view.
                // This is for preventing the backing  up of the rescue database changes.
                Views.Node.DatabaseView rescueDBView = null;
                // The compare lowercases both names, so "Rescue" and "RESCUE" match; the loop
                // stops at the first match, so only one entry is removed even if the name appears
                // twice.
                for (int i = 0; (i < dbViews.Count); ++i)
                {
                    // Identify the rescue database record.
                    if (dbViews[i].DatabaseName.ToLower() == Base_Classes.BLShared.RescueDatabaseName.ToLower())
                    {
                        rescueDBView = dbViews[i];
                        break;
                    }
                }

                // Removes the rescue database item.
                if (rescueDBView != null)
                {
                    dbViews.Remove(rescueDBView);
                }

                // The combo shows DatabaseName and stores DatabaseID as its Value, which Backup
                // and the demo backup convert to the database id.
                cmbDatabase.DataSource = dbViews;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, EventArgs e)");
            }
        }
        #endregion

        #region Backup
        private void Backup()
        {
            try
            {
                // With no database selected the method returns silently, leaving the form open and
                // the status unchanged.
                if (cmbDatabase.Value == null)
                    return;
                // The id goes through its string form before Convert.ToInt32, and the path is
                // trimmed but not checked here. The form closes only on a true result; on false it
                // stays open with the status unchanged.
                if (_BRManager.CreateTreeStructureBackup(Convert.ToInt32(cmbDatabase.Value.ToString()), txtFilePath.Text.Trim()))
                {
                    _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion

        #region cmdBackup_Click
        private void cmdBackup_Click(object sender, EventArgs e)
        {
            try
            {
                // Delegates to Backup so the button and the Return key run the same code path.
                Backup();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, EventArgs e)");
            }
        }
        #endregion

        #region BackupBrowse
        private void BackupBrowse()
        {
            try
            {
                // Extension and filter are reset on every call, and only .xml files are offered
                // for saving.
                fdBackupFile.DefaultExt = "xml";
                fdBackupFile.Filter = "XML File|*.xml";
                // The dialog result is not checked; whether the text box changes depends only on
                // FileName being non-empty afterwards.
                fdBackupFile.ShowDialog();

                if (fdBackupFile.FileName != string.Empty)
                    txtFilePath.Text = fdBackupFile.FileName;

                // With FileName cleared, the next dialog opens with no name preset, and cancelling
                // it leaves FileName empty so the text box keeps its earlier path.
                fdBackupFile.FileName = string.Empty; // Prevents further inclusions when tring to select file through the file dialog.
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion

        #region cmdBrowse_Click
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                BackupBrowse();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, EventArgs e)");
            }
        }
        #endregion

        #region RestoreBrowse
        private void RestoreBrowse()
        {
            try
            {
                fdOpenBackup.DefaultExt = "xml";
                // Unlike backup, restore also offers All Files, so a file without the .xml
                // extension can be chosen.
                fdOpenBackup.Filter = "XML File|*.xml|All Files|*.*";
                fdOpenBackup.ShowDialog();

                if (fdOpenBackup.FileName != string.Empty)
                    txtResFilePath.Text = fdOpenBackup.FileName;

                // Same reset as in BackupBrowse, so a cancelled dialog leaves txtResFilePath
                // unchanged.
                fdOpenBackup.FileName = string.Empty; // prevents further inclusions when tring to select file through the file dialog
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion

        #region cmdResBrowse_Click
        private void cmdResBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                RestoreBrowse();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, EventArgs e)");
            }
        }
        #endregion

        #region Restore
        private void Restore()
        {
            try
            {
                // Restore uses only the trimmed file path; the database combo plays no part. A
                // false result keeps the form open.
                if (_BRManager.RestoreXMLDataBackup(txtResFilePath.Text.Trim()))
                {
                    _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "()");
            }
        }
        #endregion

        #region cmdRestore_Click
        private void cmdRestore_Click(object sender, EventArgs e)
        {
            try
            {
                Restore();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, EventArgs e)");
            }
        }
        #endregion

        #region cmdClose_Click
        private void cmdClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing by button always reports None, even when an earlier operation failed
                // without closing.
                _CurrentStatus = Base_Classes.BLShared.UIStatus.None;
                Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, EventArgs e)");
            }

        }
        #endregion

        /// <summary>
        /// Default processings for the keydown event for the form.
        /// </summary>
        private void frmTreeStructure_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Demo data backup.
                if (e.Control && e.KeyCode == Keys.D)
                {
                    // Ctrl+D only makes cmdDemoData visible; the demo backup runs when that button
                    // is clicked. Because KeyPreview is on, the form sees these keys before the
                    // focused control.
                    cmdDemoData.Visible = true;
                }
                // On escape key close form.
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape behaves like the Close button, reporting None to the caller.
                    _CurrentStatus = Base_Classes.BLShared.UIStatus.None;
                    Close();
                }
                // On return key execute the select operations.
                else if (e.KeyCode == Keys.Return)
                {
                    // Return runs the current mode's action; in mode None it matches no case and
                    // does nothing.
                    switch (_CurrentMode)
                    {
                        case BacResBusinessLogic.OperationModes.Backup:
                            Backup(); // Perform a backup.
                            break;
                        case BacResBusinessLogic.OperationModes.Restore:
                            Restore(); // Perform a restore.
                            break;
                    }
                }
                // Control+F - Open the file dialog.
                else if (e.Control && e.KeyCode == Keys.F)
                {
                    // Ctrl+F matches the "[Ctrl+F]" tooltips on both Browse buttons and opens the
                    // dialog for the current mode only.
                    switch (_CurrentMode)
                    {
                        case BacResBusinessLogic.OperationModes.Backup:
                            BackupBrowse(); // Perform a backup file browsing.
                            break;
                        case BacResBusinessLogic.OperationModes.Restore:
                            RestoreBrowse(); // Perform a restore file browsing.
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, KeyEventArgs e)");
            }

        }

        #region cmdDemoData_Click
        private void cmdDemoData_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbDatabase.Value == null)
                    return;
                // Same checks and closing rule as Backup, but calls the demo-data variant with the
                // same database id and trimmed path.
                if (_BRManager.CreateDemodataTreeStructureBackup(Convert.ToInt32(cmbDatabase.Value.ToString()), txtFilePath.Text.Trim()))
                {
                    _CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name + "(object sender, EventArgs e)");
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
