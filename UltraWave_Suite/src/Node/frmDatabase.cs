/*
 * A dialog for creating a database node or editing an existing one. On load it binds the schema
 * combo to SysConfigBusinessLogic's schema list, preselects the folder name passed in, and shows
 * the database icon; in edit mode it also loads the existing node and locks the schema choice. In
 * new mode, saving either creates a schema when the typed text is not in the list, or validates
 * the chosen schema and makes it the session schema, before storing the node. In edit mode it
 * updates the node by its guid and ID. _CurrentState tracks unsaved name edits for the close
 * prompt and is exposed through CurrentStatus.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using static UltraWave_Suite.Base_Classes.BLShared;
using UltraWave_Suite.Base_Classes.License;
using static UltraWave_Suite.Database.DAShared;
using UltraWave_Suite.DatabaseSetup;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.SystemImage;

#endregion

namespace UltraWave_Suite.Node
{
    public partial class frmDatabase : Form
    {
        #region Class Level Declarations
        /// <summary>
        /// Starts as None, becomes ModifyInProgress on any name change, and becomes Completted only
        /// after a successful save or update; FormClosing prompts only in the ModifyInProgress
        /// state.
        /// </summary>
        private UIStatus        _CurrentState   = UIStatus.None;
        private UIModes         _CurrentMode    = UIModes.NewEntry;
        /// <summary>
        /// Filled only by LoadDatabase in edit mode and passed back unchanged to UpdateDatabase.
        /// </summary>
        private Guid            _uid            = Guid.Empty;
        /// <summary>
        /// Set only by the three-argument constructor; LoadDatabase converts it to int to fetch the
        /// node.
        /// </summary>
        private int?            _DatabaseID     = null;
        /// <summary>
        /// Loaded in frmDatabase_Load and handed unchanged to both SaveDatabase and UpdateDatabase;
        /// if it is null the picture box stays empty.
        /// </summary>
        private SysImage        _DbIcon         = null;
        /// <summary>
        /// Used as the combo's initial value and as the fallback when no schema is selected at save
        /// time.
        /// </summary>
        private string          _FolderName     = string.Empty;

        private ResourceManager _ResManager     = new ResourceManager("UltraWave_Suite.Node.NodeStrings",
                                                                      Assembly.GetExecutingAssembly());
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        #endregion

        #region Default Constructors
        /// <summary>
        /// Leaves the field defaults in place: NewEntry mode with an empty folder name.
        /// </summary>
        public frmDatabase()
        {
            InitializeComponent();
        }

        /// <param name="CurrentMode"></param>
        /// <param name="FolderName"></param>
        public frmDatabase(UIModes CurrentMode, string FolderName)
        {
            // The fields are only recorded here; frmDatabase_Load acts on them once the controls
            // exist.
            _CurrentState   = UIStatus.None;
            _CurrentMode    = CurrentMode;
            _FolderName = FolderName;

            InitializeComponent();
        }

        /// <param name="CurrentMode"></param>
        /// <param name="DatabaseID"></param>
        /// <param name="FolderName"></param>
        public frmDatabase(UIModes CurrentMode, int DatabaseID, string FolderName)
        {
            _CurrentState   = UIStatus.None;
            _CurrentMode    = CurrentMode;
            _DatabaseID     = DatabaseID;
            _FolderName     = FolderName;

            InitializeComponent();
        }
        #endregion

        public UIStatus CurrentStatus
        {
            get
            {
                return _CurrentState;
            }
        }

        #region Private Methods
        /// <summary>
        /// Any mode other than NewEntry or EditEntry falls through to the String30 title.
        /// </summary>
        private string GetFormText()
        {
            string strText = string.Empty;

            switch (_CurrentMode)
            {
                case UIModes.NewEntry:
                    strText = _ResManager.GetString("String28", CurrentUICulture);
                    break;
                case UIModes.EditEntry:
                    strText = _ResManager.GetString("String29", CurrentUICulture);
                    break;
                default:
                    strText = _ResManager.GetString("String30", CurrentUICulture);
                    break;
            }
            return strText;
        }

        /// <summary>
        /// The node ID is stored in the text box Tag as a string, and UpdateDatabase parses it
        /// back. Setting Text here raises ValueChanged, which frmDatabase_Load later undoes.
        /// </summary>
        private void LoadDatabase()
        {
           
            //Populate interface with data
            DatabaseNode databaseNode = _NodeManager.RetrieveDatabase(Convert.ToInt32(_DatabaseID));
            _uid = databaseNode.m_guid;
            txtDatabaseName.Text = databaseNode.NodeName;
            txtDatabaseName.Tag = databaseNode.NodeID.ToString();
         
        }

        /// <summary>
        /// Value is SchemaCode and the text shown is SchemaText, so ucSchema.Value holds a code.
        /// The designer also hides the SchemaCode column.
        /// </summary>
        private void LoadSchemas()
        {
            SysConfigBusinessLogic sysLogic = new SysConfigBusinessLogic();
            this.ucSchema.DataSource = sysLogic.RetrieveSchemaList();
            this.ucSchema.DisplayLayout.Bands[0].ColHeadersVisible = false;
            this.ucSchema.ValueMember = "SchemaCode";
            this.ucSchema.DisplayMember = "SchemaText";
        }
        
        private void frmDatabase_Load(object sender, EventArgs e)
        {
            //Use the mode to determine the form name
            this.Text = GetFormText();
            LoadSchemas();
            // This is assigned after binding so that it can match a row's SchemaCode.
            ucSchema.Value = _FolderName;
            
            //Load & display the related system image
            _DbIcon = _NodeManager.RetrieveDatabaseIcon();
            
            if (_DbIcon != null)
            {
                this.picIcon.Image = _DbIcon.SystemImage;
            }

            //If edit mode
            if (_CurrentMode.Equals(UIModes.EditEntry))
            {
                LoadDatabase();
                // The schema cannot change in edit mode because UpdateDatabase sends no schema.
                ucSchema.Enabled = false;
            }
            
            // This resets the ModifyInProgress state set when LoadDatabase filled the name, so
            // closing an unedited form does not prompt.
            _CurrentState   = UIStatus.None;
        }

        /// <summary>
        /// Only NewEntry touches schemas. A failure from any step is rethrown as GARRALIAException.
        /// </summary>
        public void Save()
        {
            try
            {
                if (_CurrentMode.Equals(UIModes.NewEntry))
                {
                    this.Cursor = Cursors.WaitCursor;
                    bool bContinue = false;
                    //ALlow to pass if New folder selected
                    if (!ucSchema.IsItemInList(ucSchema.Text.Trim()))
                    {
                        // Repainting at once makes the label appear before the long schema setup
                        // blocks the UI thread.
                        lblInitFolder.Visible = true;
                        this.Update();

                        // The new schema name is the license serial number joined by an
                        // underscore, e.g. serial "ABC" and typed "sales" give "ABC_sales".
                        string strSchema = LicenseLogic.p_SerialNumber + "_" + ucSchema.Text.Trim();
                        ConnectionSettings.Schema = strSchema;
                        
                        //Clear schema session cache
                        SysConfigBusinessLogic sysLogic = new SysConfigBusinessLogic();
                        sysLogic.ClearCache();
                        
                        //Create new schema with all deafault tables, views, etc
                        DbSetupBusinessLogic.InitializeAndUpdateDatabase();
                        bContinue = true;
                    }
                    else
                    {
                        //IF selected folder not in userForlders, for existing folder check whether it is a valid schema
                        SysConfigBusinessLogic sysLogic = new SysConfigBusinessLogic();

                        // This checks Value, the SchemaCode, not the displayed text. An invalid
                        // schema shows a warning, leaves bContinue false, and keeps the form open.
                        if (!sysLogic.IsSchemaValid(ucSchema.Value.ToString()))
                        {
                            //could be a database which is not in UAS way
                            string tmpMsg       = _ResManager.GetString("String8").Replace("\\n", "\n");
                            string strCaption   = _ResManager.GetString("String9");
                            MessageBox.Show(tmpMsg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            //Do not proceed
                            
                        }
                        else
                        {
                            sysLogic.SetSessionSchema(ucSchema.Value.ToString());
                            bContinue = true;
                        }
                    }

                    // True only when a schema was created or validated, so the node is never
                    // stored without a schema step.
                    if (bContinue)
                    {
                        SaveDatabase();
                    }
                    // Edit mode never changes the cursor, so only this branch resets it.
                    this.Cursor = Cursors.Default;
                }//End IF-ELSE clause
                else if (_CurrentMode.Equals(UIModes.EditEntry))
                {
                    UpdateDatabase();
                }
            }
            catch (Exception exc)
            {
                // The normal reset is skipped on failure, so the cursor is restored here before
                // rethrowing.
                this.Cursor = Cursors.Default;
                // Any failure is rethrown as GARRALIAException carrying only the message, so the
                // original stack trace is not kept.
                throw new GARRALIAException(exc.Message, "frmDatabase", "Save()");
            }
        }

        #endregion
        #region Events
        /// <summary>
        /// Names are trimmed and lowercased on both sides, so a reserved name differing only in
        /// case or surrounding spaces is still refused.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                //Don't allow to store with the rescue or demo database name

                if (txtDatabaseName.Text.Trim().ToLower() == RescueDatabaseName.ToLower() ||
                    txtDatabaseName.Text.Trim().ToLower() == DemoDatabaseName.ToLower())
                {

                    MessageBox.Show(txtDatabaseName.Text.Trim() + _ResManager.GetString("String31", CurrentUICulture), _ResManager.GetString("String32", CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Save reads ucSchema.Value, so an empty selection falls back to the folder name
                // given at construction.
                if (ucSchema.Value == null)
                {
                    ucSchema.Value = _FolderName;
                }
                Save();
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmDatabase", "Save()");
            }
        }

        #region Save, Update Methodology
        /// <summary>
        /// On a false result the form stays open and the state is unchanged; on success the state
        /// is set before Close so FormClosing does not prompt.
        /// </summary>
        private void SaveDatabase()
        {
            //Pass a c# bitmap object to be inserted into the database
            if (_NodeManager.SaveDatabase(txtDatabaseName.Text.Trim(), _DbIcon))
            {
                _CurrentState   = UIStatus.Completted;
                Close();
            }
        }

        private void UpdateDatabase()
        {
            // The ID comes back from the Tag string written by LoadDatabase.
            if (_NodeManager.UpdateDatabase(_uid, 
                                            Convert.ToInt32(this.txtDatabaseName.Tag.ToString()), 
                                            txtDatabaseName.Text.Trim(), 
                                            _DbIcon))
            {
                _CurrentState   = UIStatus.Completted;
                Close();
            }
        }
        #endregion

        /// <summary>
        /// Any change counts, whether typed or assigned in code.
        /// </summary>
        private void txtDatabaseName_ValueChanged(object sender, EventArgs e)
        {
            _CurrentState   = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form gets these keys before the focused control.
        /// Enter goes through cmdSave_Click, so the reserved-name check still applies.
        /// </summary>
        private void frmDatabase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //Close the form
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                    //call save 
                else if (e.KeyCode == Keys.Enter)
                {
                    cmdSave_Click(sender, e);
                }
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmDatabase",
                                       "frmDatabase_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Answering No cancels the close; Yes, or any other state, lets it proceed.
        /// </summary>
        private void frmDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_CurrentState == UIStatus.ModifyInProgress)
                {
                    DialogResult dlgRes;
                    dlgRes = MessageBox.Show(_ResManager.GetString("String6", CurrentUICulture), _ResManager.GetString("String7", CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                    if (dlgRes == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception exc)
            {
                throw new GARRALIAException(exc.Message, "frmDatabase", "frmDatabase_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        /// <summary>
        /// Uppercase letters are turned to lowercase, and only lowercase letters, digits and
        /// backspace (code 8) get through. For example, 'A' (65) becomes 'a' (97) and is accepted,
        /// while '-' (45) and '_' (95) are dropped.
        /// </summary>
        private void ucSchema_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            Int32 type = Convert.ToInt32(e.KeyChar);
            //for Lower case letters
            if (type >= 65 && type <= 90)
            {
                type = type + 32;
                e.KeyChar = Convert.ToChar(type);
            }

            // This test runs on the converted code, so uppercase input has already been mapped
            // into the 97 to 122 range.
            if ((type >= 97 && type <= 122) || (type >= 48 && type <= 57) || type == 8)
            {
                e.Handled = false;

            }
            else
            {
                e.Handled = true;

            }

            
        }
        #endregion
    }
}
