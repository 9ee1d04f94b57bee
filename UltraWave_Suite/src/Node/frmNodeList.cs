/*
 * Lists the databases of one schema (data folder) and lets the user create, edit, delete or open a
 * database, and rename, inspect or drop schemas. Load captions the form and binds the schema
 * combo; setting the combo's value raises ValueChanged, which points the session at that schema
 * and fills the list. Each database action updates _CurrentStatus, _CurrentMode and
 * _SelectedNodeID, which the caller reads after the form closes. The session schema in use when
 * the schemas were loaded is kept in _InitialSchema. FormClosing puts the session back to that
 * schema unless a database was opened under another one.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.SystemReference;
using UltraWave_Suite.Base_Classes;
using System.Resources;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.Database;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;

namespace UltraWave_Suite.Node
{
    public partial class frmNodeList : Form
    {
        /// <summary>
        /// Supplies the captions and error messages, always looked up in BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Chooses the caption in GetFormText and what LoadNodeList fills; only the Database type
        /// loads any items.
        /// </summary>
        private NodeBusinessLogic.TreeNodeTypes _CurrentType;
        /// <summary>
        /// Mode and status are read by the caller after closing and by FormClosing to decide which
        /// session schema to keep.
        /// </summary>
        private BLShared.UIModes _CurrentMode;
        private BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// Parsed from the active item's Key, which LoadDatabaseList sets to the node's NodeID as
        /// text.
        /// </summary>
        private int? _SelectedNodeID;
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Schema code selected in the combo; differs from _InitialSchema once the user picks
        /// another schema.
        /// </summary>
        private string _CurrentSchema = string.Empty;
        /// <summary>
        /// Session schema at the last LoadSchemas call; FormClosing and the error paths restore the
        /// session to it.
        /// </summary>
        private string _InitialSchema = string.Empty;
        /// <summary>
        /// Set only by the two-argument constructor; FormClosing reads its copy settings when a
        /// database is opened under a changed schema.
        /// </summary>
        private MainForm _MainFormRef;

        /// <summary>
        /// Open the database list
        /// </summary>
        public frmNodeList()
        {   
            // The parameterless constructor always lists databases.
            _CurrentType = NodeBusinessLogic.TreeNodeTypes.Database;
            _CurrentStatus = BLShared.UIStatus.None;

            // Called after the fields are set; it wires the Load, KeyDown, FormClosing and control
            // event handlers.
            InitializeComponent();
        }

        /// <summary>
        /// When pass the node structure to open
        /// </summary>
        /// <param name="NodeType"></param>
        /// <param name="mainFormRef"></param>
        public frmNodeList(NodeBusinessLogic.TreeNodeTypes NodeType, MainForm mainFormRef)
        {
            _CurrentType = NodeType;
            _CurrentStatus = BLShared.UIStatus.None;
            _MainFormRef = mainFormRef;

            InitializeComponent();
        }

        /// <summary>
        /// Get current status when closing
        /// </summary>
        public BLShared.UIStatus CurrentStatus
        {
            get
            {
                return _CurrentStatus;
            }
        }


        /// <summary>
        /// Get current mode when closing
        /// </summary>
        public BLShared.UIModes CurrentMode
        {
            get
            {
                return _CurrentMode;
            }
        }


        /// <summary>
        /// Get Select database id when closed
        /// </summary>
        public int? SelectedNodeID
        {
            get
            {
                return _SelectedNodeID;
            }
        }

        /// <summary>
        /// Get form text
        /// </summary>
        /// <returns></returns>
        private string GetFormText()
        {
            string formText = string.Empty;

            // Database, TreeNode and Category each have their own caption string; any other type
            // falls back to a fourth one.
            switch (_CurrentType)
            {
                case NodeBusinessLogic.TreeNodeTypes.Database:
                    formText = _ResManager.GetString("String33", BLShared.CurrentUICulture);
                    break;
                case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                    formText = _ResManager.GetString("String34", BLShared.CurrentUICulture);
                    break;
                case NodeBusinessLogic.TreeNodeTypes.Category:
                    formText = _ResManager.GetString("String35", BLShared.CurrentUICulture);
                    break;
                default:
                    formText = _ResManager.GetString("String36", BLShared.CurrentUICulture);
                    break;
            }

            return formText;
        }

        /// <summary>
        /// Clear the node list
        /// </summary>
        private void ClearNodeList()
        {
            uvNodeList.Items.Clear();
        }

        /// <summary>
        /// Load Database list
        /// </summary>
        private void LoadDatabaseList()
        {
            // Clearing first keeps repeated reloads from adding duplicate items.
            ClearNodeList();

            List<DatabaseNode> databaseList = _NodeManager.ReloadAndRetrieveDatabases();

            for (int i = 0; i < databaseList.Count; i++)
            {
                // The rescue database is never shown, so it cannot be opened, edited or deleted
                // from this list.
                if (databaseList[i].NodeName != BLShared.RescueDatabaseName)
                {
                    UltraListViewItem currentListItem = new UltraListViewItem(databaseList[i].NodeName);

                    // The icon is optional; items without one show text only.
                    if (databaseList[i].DatabaseIcon != null)
                    {
                        currentListItem.Appearance.Image = databaseList[i].DatabaseIcon.SystemImage;
                    }

                    // Storing the id as text lets the action methods get it back with
                    // Convert.ToInt32, e.g. NodeID 12 becomes key "12" and then 12 again.
                    currentListItem.Key = databaseList[i].NodeID.ToString();   
                    
                    uvNodeList.Items.Add(currentListItem);
                }
            }
        }

        /// <summary>
        /// Load Data Node list
        /// </summary>
        private void LoadNodeList()
        {
            // For any type other than Database the list is left as it is.
            switch (_CurrentType)
            {
                case NodeBusinessLogic.TreeNodeTypes.Database:
                    LoadDatabaseList();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Load Schemas
        /// </summary>
        private void LoadSchemas()
        {
            // BeginUpdate and EndUpdate hold back redraws while the data source and columns are
            // changed.
            ucSchema.BeginUpdate();

            SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
            ucSchema.SetDataBinding(sysConfigManager.RetrieveSchemaList(), null, true);

            // The hidden SchemaCode column is the value, and SchemaText is what the user sees;
            // with headers hidden the drop-down shows only names.
            ucSchema.ValueMember = "SchemaCode";
            ucSchema.DisplayMember = "SchemaText";
            ucSchema.Rows.Band.ColHeadersVisible = false;

            ucSchema.EndUpdate();

            // Overwrites _InitialSchema with the current session schema; callers that must keep
            // the earlier restore target save it before the call and put it back afterwards.
            _InitialSchema = UltraWave_Suite.Database.DAShared.SessionSchema;
            _CurrentSchema = _InitialSchema;
            // Raises ValueChanged; because _CurrentSchema already matches, the handler takes its
            // plain reload branch and fills the list.
            ucSchema.Value = _InitialSchema;
        }

        #region EVENTS

        /// <summary>
        /// Start the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmNodeList_Load(object sender, EventArgs e)
        {
            // The caption has no schema name yet; ValueChanged appends it once the combo gets a
            // value.
            this.Text = GetFormText();
            LoadSchemas();
            // Resets the status so the caller sees None unless an action is later taken.
            _CurrentStatus = BLShared.UIStatus.None;
        }


        /// <summary>
        /// Create a new Data Point folder
        /// </summary>
        private void NewDatabase()
        {
            try
            {   
                // The new-database dialog works in the schema currently chosen in the combo.
                frmDatabase frmdbNew = new frmDatabase(BLShared.UIModes.NewEntry, _CurrentSchema);
                frmdbNew.ShowDialog();
                // On completion the schema list is rebound, and the saved _InitialSchema is put
                // back so FormClosing still restores the schema the form opened with.
                if (frmdbNew.CurrentStatus.Equals(BLShared.UIStatus.Completted))
                {
                    string tempInitailSchema = _InitialSchema;
                    LoadSchemas();
                    _InitialSchema = tempInitailSchema;
                }
                // Status and mode are set whether or not the dialog completed.
                _CurrentStatus = BLShared.UIStatus.Completted;
                _CurrentMode = BLShared.UIModes.NewEntry;
            }
            catch (Exception ex)
            {
                // Wraps the error with the form and method names; the button handler logs it and
                // shows a message, while the keyboard path passes it on.
                throw new GARRALIAException(ex.Message, this.Name, "NewDatabase()");
            }

        }
        
        /// <summary>
        /// Catch the error when creating a new data point folder and display a message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewDatabase();
            }
            catch (Exception ex)
            {
                // Logs the error, then shows a localized message instead of letting it leave the
                // click handler.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                MessageBox.Show(_ResManager.GetString("String65", BLShared.CurrentUICulture), _ResManager.GetString("String66", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delete the selected data point folder
        /// </summary>
        private void DeleteDatabase()
        {
            try
            {
                // With no active item nothing happens and status and mode stay as they were.
                if (uvNodeList.ActiveItem == null) return;

                _SelectedNodeID = Convert.ToInt32(uvNodeList.ActiveItem.Key);

                // The list is reloaded only when the delete succeeds; status and mode are set
                // either way.
                if (_NodeManager.DeleteDatabase(
                    Convert.ToInt32(_SelectedNodeID)))
                {
                    LoadNodeList();
                }
				
                _CurrentStatus = BLShared.UIStatus.Completted;
                _CurrentMode = BLShared.UIModes.DeleteEntry;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, "DeleteDatabase()");
            }
        }

        /// <summary>
        /// Catch error when delete current data point folder and display a message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteDatabase();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                // Logs the error, then shows the localized delete-failure message.
                MessageBox.Show(_ResManager.GetString("String69", BLShared.CurrentUICulture), _ResManager.GetString("String70", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Update Data point folder
        /// </summary>
        private void UpdateDatabase()
        {
            try
            {
                if (uvNodeList.ActiveItem == null) return;

                _SelectedNodeID = Convert.ToInt32(uvNodeList.ActiveItem.Key);

                // Opens the edit dialog on the selected id in the current schema; the list is
                // reloaded only if the dialog reports completion.
                frmDatabase frmUpdate = new frmDatabase(BLShared.UIModes.EditEntry, Convert.ToInt32(_SelectedNodeID), _CurrentSchema);

                frmUpdate.ShowDialog();

                if (frmUpdate.CurrentStatus.Equals(BLShared.UIStatus.Completted))
                {
                    LoadNodeList();
                }
				
                _CurrentStatus = BLShared.UIStatus.Completted;
                _CurrentMode = BLShared.UIModes.EditEntry;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, "UpdateDatabase()");
            }
        }

        /// <summary>
        /// Update The Selected Data Point Folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateDatabase();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                // Logs the error, then shows the localized update-failure message.
                MessageBox.Show(_ResManager.GetString("String67", BLShared.CurrentUICulture), _ResManager.GetString("String68", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Open the selected database
        /// </summary>
        private void OpenDatabase()
        {
            try
            {
                if (uvNodeList.ActiveItem == null) return;

                // Browse with Completted is the combination FormClosing treats as opening a
                // database, so the new schema is kept for the session.
                _SelectedNodeID = Convert.ToInt32(uvNodeList.ActiveItem.Key);

                _CurrentStatus = BLShared.UIStatus.Completted;
                _CurrentMode = BLShared.UIModes.Browse;
                // Close raises FormClosing, which acts on the status and mode set just above.
                this.Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, "cmdUpdate_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Open the selected database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenDatabase();
            }
            catch (Exception ex)
            {
                // Unlike the other button handlers, this one passes the error on instead of
                // showing a message.
                throw new GARRALIAException(ex.Message, this.Name, "cmdOpen_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Catch the key down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmNodeList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set in the designer, so these keys reach the form before the
                // focused control; only the first matching branch runs.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Enter opens the active item, Ctrl+N creates, Ctrl+E edits and Delete
                    // deletes; errors from these calls reach the catch below rather than a message
                    // box.
                    OpenDatabase();
                }
                else if (e.Control && e.KeyCode == Keys.N)
                {
                    NewDatabase();
                }
                else if (e.Control && e.KeyCode == Keys.E)
                {
                    UpdateDatabase();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    DeleteDatabase();
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, this.Name, "frmNodeList_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Load the new list of database when changing data point folder name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSchema_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A null value means no row is selected, so the list and caption are left
                // unchanged.
                if (ucSchema.Value == null) return;

                // Caption becomes the type caption, a dash and the schema's display text, e.g.
                // "<caption> - <folder name>".
                this.Text = GetFormText() + " - " + ucSchema.Text;                 

                SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                // A different schema is made the session schema before loading; if that switch
                // fails the list is emptied so no databases from the previous schema stay shown.
                if (_CurrentSchema != ucSchema.Value.ToString())
                {
                    _CurrentSchema = ucSchema.Value.ToString();
                    if (sysConfigManager.SetSessionSchema(ucSchema.Value.ToString()))
                    {
                        LoadNodeList();
                    }
                    else
                    {
                        ClearNodeList();
                    }
                }
                else
                {
                    // Same schema as before, as on first load from LoadSchemas, so the list is
                    // just reloaded.
                    LoadNodeList();
                }
            }
            catch (Exception ex)
            {
                // _CurrentSchema may already hold the new value here, but the session is put back
                // to the initial schema before the error is passed on.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                sysConfigManager.SetSessionSchema(_InitialSchema);
                throw new GARRALIAException("Error occured with database list", this.Name, "ucSchema_ValueChanged(object sender, EventArgs e)");
            }
        }


        /// <summary>
        /// Set the database connection when form is close with out opening a database to the history one
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmNodeList_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Nothing is changed when the user ends on the schema the form started with.
                if (_InitialSchema != _CurrentSchema)
                {
                    if (_CurrentStatus == BLShared.UIStatus.Completted)
                    {
                        // Opening a database keeps the new schema; the session switches back to
                        // the initial schema for a moment first, so a copied tree branch waiting
                        // to be pasted can be cached from it.
                        if (_CurrentMode == BLShared.UIModes.Browse)
                        {
                            SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                            sysConfigManager.SetSessionSchema(_InitialSchema);

                            // Caching is done only for a tree copy without data, with a branch
                            // present and no schema name held in the transfer cache yet.
                            if (_MainFormRef.CopyType == InformationCopyTypes.Tree &&
                                _MainFormRef.CopyWithData == false &&
                                _MainFormRef.TreeBranchToPaste != null &&
                                DataTransfer.Instance.SchemaName == string.Empty)
                            {
                                _MainFormRef.SetTransferCacheForPaste(_MainFormRef.CopyType, _MainFormRef.CopyWithData, _MainFormRef.TreeBranchToPaste);
                            }

                            // The chosen schema becomes the session schema, then the grease and
                            // grease gun caches are refreshed and the connection settings applied
                            // for it.
                            sysConfigManager.SetSessionSchema(_CurrentSchema);

                            Grease.GreaseBusinessLogic.RefreshGreaseListCache();
                            GreaseGun.GreaseGunBusinessLogic.RefreshGreaseGunListCache();

                            DbSetupBusinessLogic.ApplySettings(UltraWave_Suite.Database.DAShared.ConnectionSettings);
                        }
                        else
                        {
                            // Any other completed action under a changed schema reverts the
                            // session and reports None, so the caller does not act on it.
                            SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                            sysConfigManager.SetSessionSchema(_InitialSchema);
                            _CurrentStatus = BLShared.UIStatus.None;
                        }
                    }
                    else
                    {
                        // No completed action, e.g. the user only browsed schemas: the session
                        // goes back to the initial schema.
                        SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                        sysConfigManager.SetSessionSchema(_InitialSchema);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the session is still reverted to the initial schema before the
                // wrapped error is passed on.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                sysConfigManager.SetSessionSchema(_InitialSchema);
                throw new GARRALIAException("Error occured with database list", this.Name, "frmNodeList_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        /// <summary>
        /// Edit the selected schema
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdEditSchema_Click(object sender, EventArgs e)
        {
            try
            {
                // Schema codes are read as "<prefix>_<name>", e.g. "ABC_Plant1".
                if (ucSchema.Value == null) return;

                string schemaName = ucSchema.Value.ToString();
                string schemaText = ucSchema.Text;

                // Takes the text before the first underscore, e.g. "ABC"; a code without an
                // underscore makes Substring throw, which the catch below wraps.
                string sn = schemaName.Substring(0, schemaName.IndexOf('_'));
                frmSchema frmschema = new frmSchema(sn, ucSchema.Text);
                // Renames only when the dialog returns OK and the folder text actually changed.
                if (frmschema.ShowDialog() == DialogResult.OK && schemaText != frmschema.FolderText)
                {
                    // The new code is the license serial number, an underscore and the trimmed
                    // text, e.g. serial "ABC" with " Plant2 " gives "ABC_Plant2".
                    string newSchemaName = Base_Classes.License.LicenseLogic.p_SerialNumber + '_' + frmschema.FolderText.Trim();
                    SysRefBusinessLogic sysRefbManager = new SysRefBusinessLogic();
                    if (sysRefbManager.RenameSchema(schemaName, newSchemaName))
                    {
                        SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                        // After a successful rename the session points at the new code, so
                        // LoadSchemas will select it.
                        sysConfigManager.SetSessionSchema(newSchemaName);
                        string tempInitailSchema = string.Empty;

                        // If the renamed schema was the initial one, the connection settings are
                        // applied again and _InitialSchema takes the new code from LoadSchemas;
                        // otherwise the old initial schema is saved and restored.
                        if (schemaName == _InitialSchema)
                        {
                            DbSetupBusinessLogic.ApplySettings(UltraWave_Suite.Database.DAShared.ConnectionSettings);
                        }
                        else
                        {
                            tempInitailSchema = _InitialSchema;
                        }

                        LoadSchemas();

                        if (tempInitailSchema != string.Empty)
                        {
                            _InitialSchema = tempInitailSchema;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                throw new GARRALIAException("Error occured with database list", this.Name, "frmNodeList_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        /// <summary>
        /// Display data folder information window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdInfo_Click(object sender, EventArgs e)
        {
            // Shows the information dialog for the selected schema code; there is no error
            // handling here, so failures are not caught by this method.
            if (ucSchema.Value == null) return;
            frmSchemaInfo frmschemainfo = new frmSchemaInfo(ucSchema.Value.ToString());
            frmschemainfo.ShowDialog();
        }

        /// <summary>
        /// Delete the selected data folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDeleteSchema_Click(object sender, EventArgs e)
        {
            if (ucSchema.Value == null) return;

            SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
            // Everything below runs only when the cascade drop succeeds; otherwise status and mode
            // are unchanged.
            if (sysConfigManager.DropSchemaCascade(ucSchema.Value.ToString()))
            {
                _CurrentStatus = BLShared.UIStatus.Completted;

                // Dropping the schema the session started with moves the session to a neighbouring
                // schema, and mode becomes DeleteEntry.
                if (_InitialSchema == ucSchema.Value.ToString())
                {
                    _CurrentMode = BLShared.UIModes.DeleteEntry;
                    // The next row is preferred, then the previous one, e.g. with three rows,
                    // deleting row 2 selects row 1 and deleting row 0 selects row 1; with a single
                    // row the list is only cleared.
                    if (ucSchema.SelectedRow.Index < ucSchema.Rows.Count - 1)
                    {
                        sysConfigManager.SetSessionSchema(ucSchema.Rows[ucSchema.SelectedRow.Index + 1].Cells["SchemaCode"].Value.ToString());
                    }
                    else if (ucSchema.SelectedRow.Index > 0)
                    {
                        sysConfigManager.SetSessionSchema(ucSchema.Rows[ucSchema.SelectedRow.Index - 1].Cells["SchemaCode"].Value.ToString());
                    }
                    else
                    {
                        ClearNodeList();
                    }

                    // The connection settings are applied for the new session schema, and the
                    // current database id is cleared because its schema is gone.
                    DbSetupBusinessLogic.ApplySettings(UltraWave_Suite.Database.DAShared.ConnectionSettings);
                    BLShared.CurrentDatabaseID = null;
                }
                else
                {
                    // Dropping another schema leaves the session on the initial schema.
                    sysConfigManager.SetSessionSchema(_InitialSchema);                    
                }                
                // Rebinds the combo, makes the session schema the new initial and current schema,
                // and selects it, which reloads the list.
                LoadSchemas();
            }
            sysConfigManager = null;
        }
        #endregion
    }
}
