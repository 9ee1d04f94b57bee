/*
 * Runs a dialog that either backs up the measurements of one database to an XML file or restores
 * them from one, depending on the operation mode given to the constructor. On load it sets the
 * caption, hides the controls of the other mode, defaults the date range to the last month and
 * fills the database combo. Choosing a database loads its categories into _CategoryList, and
 * fillLstOverlay turns them into a checked, keyword-filtered list that Backup reads. Successful
 * operations set _CurrentStatus to Completted, while Escape and Close set it to UserCanceled.
 * Callers read GetCurrentStatus and GetStatistics after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using System.Linq;
using UltraWave_Suite.Views.Node;


namespace UltraWave_Suite.BackupRestore
{
    /// <summary>
    /// Used to hold measurements backup/restore user interface.
    /// </summary>
    public partial class frmMeasurements : Form
    {
        /// <summary>
        ///  Userinterface Construcctor
        /// </summary>
        public frmMeasurements()
        {
            // The parameterless constructor leaves the mode at None, so CreateUI changes no
            // layout, GetFormText falls back to the combined caption, and the Return key runs
            // nothing.
            try
            {
                this._CurrentMode = BacResBusinessLogic.OperationModes.None;
                this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // The failure is rethrown as GARRALIAException carrying only the message and the
                // class and method names. Most methods below repeat this wrapping, so an error
                // inside Backup reaches the caller wrapped a second time by cmdBackup_Click.
                throw new GARRALIAException(ex.Message, "frmMeasurements", "frmMeasurements()");
            }

        }

        /// <summary>
        /// Builds the database operation user interface.
        /// </summary>
        /// <param name="CurrentMode">The operation type.</param>
        public frmMeasurements(BacResBusinessLogic.OperationModes CurrentMode)
        {
            try
            {
                // The mode is only stored here; it is first read in the Load handler, after
                // InitializeComponent has built the controls.
                this._CurrentMode = CurrentMode;
                this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "frmMeasurements(BacResBusinessLogic.OperationModes CurrentMode)");
            }
        }

        /// <summary>
        /// Configures the furture uiuser inerface for backup operation.
        /// </summary>
        private void BackupFormUI()
        {
            try
            {
                // Fixed pixel heights override the sizes applied from the designer resources, so a
                // change to gbBackup's layout must be matched in these numbers.
                this.gbRestore.Visible = false;
                this.cmdRestore.Visible = false;
                this.Height = 485;
                this.gbBackup.Height = 341;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "BackupFormUI()");
            }

        }

        /// <summary>
        /// Configures the furture uiuser inerface for restore operation.
        /// </summary>
        private void RestoreFormUI()
        {
            try
            {
                // The restore group box is moved to the client origin into the space left by the
                // hidden backup controls, and the form is shrunk to 150 pixels.
                this.gbBackup.Visible = false;
                this.cmdBackup.Visible = false;
                this.gbRestore.Visible = true;
                this.gbRestore.Location = new Point(0, 0);
                this.Height = 150;
                this.gbRestore.Height = 80;

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "RestoreFormUI()");
            }
        }

        /// <summary>
        /// Makes the main dialog.
        /// </summary>
        private void CreateUI()
        {
            try
            {
                // Any other mode, such as None, falls through and keeps the designer layout with
                // both group boxes visible.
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
                throw new GARRALIAException(ex.Message, "frmMeasurements", "CreateUI()");
            }


        }

        /// <summary>
        /// Gets the main form caption.
        /// </summary>
        /// <returns></returns>
        private string GetFormText()
        {
            try
            {
                string _Caption = string.Empty;

                // Captions come from the BackupRestoreStrings resources in the current UI culture;
                // any mode other than Backup or Restore gets the combined caption.
                switch (_CurrentMode)
                {
                    case BacResBusinessLogic.OperationModes.Backup:
                        _Caption = _ResManager.GetString("z_backupmeasure", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
                        break;
                    case BacResBusinessLogic.OperationModes.Restore:
                        _Caption = _ResManager.GetString("z_restoremeasure", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
                        break;

                    default:
                        _Caption = _ResManager.GetString("z_backuprestoremeasure", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
                        break;
                }

                return _Caption;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "GetFormText()");
            }
        }

        /// <summary>
        /// Sets the form caption and channel list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMeasurements_Load(object sender, EventArgs e)
        {
            try
            {
                string _Caption = GetFormText();

                this.Text = _Caption;

                CreateUI();
                // The date editors format with the PC culture, while captions and messages use
                // CurrentUICulture.
                this.fromDateEditor.FormatProvider = UltraWave_Suite.Base_Classes.BLShared.PCCulture;
                this.toDateEditor.FormatProvider = UltraWave_Suite.Base_Classes.BLShared.PCCulture;
                this.toDateEditor.DateTime = DateTime.Today;
                // AddMonths clamps to the last day of the shorter month, so on the 31st of a month
                // that follows a 30-day month, the range starts on the 30th.
                this.fromDateEditor.DateTime = DateTime.Today.AddMonths(-1);
                UltraWave_Suite.Node.NodeBusinessLogic _BLManager = new UltraWave_Suite.Node.NodeBusinessLogic();
                List<UltraWave_Suite.Views.Node.DatabaseView> _DatabaseViews = _BLManager.RetrieveDatabaseViews();
                UltraWave_Suite.Views.Node.DatabaseView _RescureDatabaseView = null;
                // Only the first view whose name equals the rescue database name, compared
                // case-insensitively, is removed, so that database cannot be picked in the combo.
                for (int i = 0; i < _DatabaseViews.Count; i++)
                {
                    if (_DatabaseViews[i].DatabaseName.ToLower() == BLShared.RescueDatabaseName.ToLower())
                    {
                        _RescureDatabaseView = _DatabaseViews[i];
                        break;
                    }
                }
                if (_RescureDatabaseView != null)
                {
                    _DatabaseViews.Remove(_RescureDatabaseView);
                }
                // Following the designer's DisplayMember and ValueMember, the combo shows
                // DatabaseName and yields DatabaseID as its Value.
                this.cmbDatabase.DataSource = _DatabaseViews;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "frmMeasurements_Load(object sender, EventArgs e)");
            }
        }


        /// <summary>
        /// Performs backup file browse action.
        /// </summary>
        private void BackupBrowse()
        {
            try
            {
                this.fdBackupFile.DefaultExt = "xml";
                this.fdBackupFile.Filter = "XML File|*.xml";
                this.fdBackupFile.ShowDialog();
                // FileName is reset to empty after each use, so a cancelled dialog leaves it empty
                // and the previous path stays in the text box. The next dialog then opens without
                // a preselected name.
                if (fdBackupFile.FileName != string.Empty)
                {
                    this.txtFilePath.Text = fdBackupFile.FileName;
                }
                fdBackupFile.FileName = string.Empty;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "BackupBrowse()");
            }
        }

        /// <summary>
        /// Initiates backup file browse action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                BackupBrowse();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "cmdBrowse_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Performs restore file browse action.
        /// </summary>
        private void RestoreBrowse()
        {
            try
            {
                this.fdOpenBackup.DefaultExt = "xml";
                // Unlike the backup dialog, opening a backup also allows files of any extension.
                this.fdOpenBackup.Filter = "XML File|*.xml|All Files|*.*";
                this.fdOpenBackup.ShowDialog();
                if (fdOpenBackup.FileName != string.Empty)
                {
                    this.txtResFilePath.Text = fdOpenBackup.FileName;
                }
                fdOpenBackup.FileName = string.Empty;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "RestoreBrowse()");
            }
        }

        /// <summary>
        /// Initiates restore file browse action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdResBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                RestoreBrowse();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "cmdResBrowse_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Returns the first category in _CategoryList with this NodeID, or the type's default when
        /// none matches.
        /// </summary>
        private MeasurementNode FindCategory(int CategoryID)
        {
            return _CategoryList.Find(Cat => Cat.NodeID == CategoryID);
        }

        /// <summary>
        /// Performs backup operation.
        /// </summary>
        private void Backup()
        {
            try
            {

                bool _Result = false;
                // With no database selected, the method returns silently without any message.
                if (cmbDatabase.Value == null)
                {
                    return;
                }
                if (uchkSelectedCat.Checked)
                {
                    // When the selected-categories option is on, at least one checked item is
                    // required; otherwise an information message is shown and no backup runs.
                    if (lstOverlay.CheckedItems.Count == 0)
                    {
                        string _Cap = _ResManager.GetString("z_capnomeasurenodeselect", BLShared.CurrentUICulture);
                        MessageBox.Show(_ResManager.GetString("z_msgnomeasurenodeselect", BLShared.CurrentUICulture), _Cap, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    List<MeasurementNode> _ExcludeMeasurementsCategory = new List<MeasurementNode>();
                    for (int i = 0; i < lstOverlay.CheckedItems.Count; i++)
                    {
                        // Each checked item's Tag holds the category NodeID as a string, set in
                        // fillLstOverlay; it is converted back and looked up in _CategoryList.
                        _ExcludeMeasurementsCategory.Add(FindCategory(Convert.ToInt32(lstOverlay.CheckedItems[i].Tag.ToString())));
                    }
                    // The database ID is parsed from the combo's Value, and the file path is
                    // trimmed before it is passed on together with both editor dates.
                    _Result = _BRManager.CreateXMLDataBackup(Convert.ToInt32(cmbDatabase.Value.ToString()), _ExcludeMeasurementsCategory, this.txtFilePath.Text.Trim(), this.fromDateEditor.DateTime, this.toDateEditor.DateTime);

                }
                else
                {
                    _Result = _BRManager.CreateXMLDataBackup(Convert.ToInt32(cmbDatabase.Value.ToString()), this.txtFilePath.Text.Trim(), this.fromDateEditor.DateTime, this.toDateEditor.DateTime);
                }
                // Only a true result marks the status Completted and closes the form. On false the
                // form stays open and the status is unchanged.
                if (_Result)
                {
                    this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "Backup()");
            }
        }

        /// <summary>
        /// Starts backup action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdBackup_Click(object sender, EventArgs e)
        {
            try
            {
                Backup();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "cmdBackup_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Performs restore operation.
        /// </summary>
        private void Restore()
        {
            try
            {

                // As with backup, the form closes and records completion only when the restore
                // returns true.
                if (_BRManager.RestoreMeasurementsBackup(this.txtResFilePath.Text.Trim()))
                {
                    this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "Restore()");
            }
        }

        /// <summary>
        /// Starts restore operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdRestore_Click(object sender, EventArgs e)
        {
            try
            {
                Restore();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "cmdRestore_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Perfroms keyboard actions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMeasurements_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                // With KeyPreview set in the designer, the form sees these keys before the focused
                // control. Escape cancels and closes in every mode.
                if (e.KeyCode == Keys.Escape)
                {
                    this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.UserCanceled;
                    this.Close();
                    return;
                }
                if (e.KeyCode == Keys.Return)
                {

                    // Return runs the same operation as the mode's button; in None mode nothing
                    // happens.
                    switch (_CurrentMode)
                    {
                        case BacResBusinessLogic.OperationModes.Backup:
                            Backup();
                            break;
                        case BacResBusinessLogic.OperationModes.Restore:
                            Restore();
                            break;
                    }

                }
                else if (e.Control && e.KeyCode == Keys.F)
                {
                    // Ctrl+F moves focus to the filter box only in Backup mode, the only mode
                    // where the category list is shown.
                    switch (_CurrentMode)
                    {
                        case BacResBusinessLogic.OperationModes.Backup:

                            textBoxFilter.Focus();
                            break;

                    }
                }



            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmMeasurements", "frmMeasurements_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this._CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.UserCanceled;
            this.Close();
        }

        private void uchkSelectedCat_CheckedChanged(object sender, EventArgs e)
        {

            // The category list and its filter accept input only while the selected-categories box
            // is checked.
            this.panel1.Enabled = uchkSelectedCat.Checked;
        }

        private void cmbDatabase_ValueChanged(object sender, EventArgs e)
        {
            // Switching databases replaces the whole category list and rebuilds the view with the
            // current filter text.
            this._CategoryList = this._NodeManager.RetrieveAllCategories(Convert.ToInt32(cmbDatabase.Value.ToString()));
            fillLstOverlay(textBoxFilter.Text);

        }
        private void fillLstOverlay(string textFilter)
        {
            lstOverlay.Items.Clear();
            // An empty keyword list shows every category. Otherwise a category is shown only when
            // its full path contains every keyword, compared case-sensitively; with keywords A and
            // B, a path holding only A is dropped.
            List<string> Keywords = BLShared.GetFilterKeywords(textFilter);
            for (int i = 0; i < this._CategoryList.Count; i++)
            {
                bool show = true;
                if (Keywords.Count > 0)
                {
                    for (int k = 0; k < Keywords.Count; k++)
                    {
                        // The full path is fetched again for each keyword and once more for the
                        // item text, so the node manager is called up to one more time than there
                        // are keywords per category.
                        if (!this._NodeManager.RetrieveNodeFullPath(Convert.ToInt32(this._CategoryList[i].NodeID), true).Contains(Keywords[k]))
                        {
                            show = false;
                            break;
                        }
                    }

                }
                if (show)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = this._NodeManager.RetrieveNodeFullPath(Convert.ToInt32(this._CategoryList[i].NodeID), true);
                    // The NodeID is stored as a string in the Tag so that Backup can map checked
                    // items back to categories.
                    item.Tag = this._CategoryList[i].NodeID.ToString();
                    // Every rebuilt item starts checked, so editing the filter or switching
                    // databases discards any boxes the user had unchecked.
                    item.Checked = true;
                    lstOverlay.Items.Add(item);


                }

            }
        }

        private void CloseFilterButton_Click(object sender, EventArgs e)
        {
            // Only the filter panel is hidden; its text stays and the list remains filtered by it.
            this.panelFilter.Visible = false;
        }

        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke clears and rebuilds the whole list.
            fillLstOverlay(textBoxFilter.Text);
        }
    }
}
