/*
 * Provides a dialog for creating or editing an operator and choosing which databases are attached
 * to it, using two trees as a move-between list. On load it fills the available tree, and in edit
 * mode it moves the operator's attached databases into the selected tree and fills the name and
 * active fields. The add and remove buttons and the field change handlers set the shared status to
 * ModifyInProgress, which the closing handler checks before letting unsaved changes go. Saving
 * creates or updates the operator according to the mode, and on success sets the status to
 * Completted and closes; a caller reads that result through CurrentStatus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using UltraWave_Suite.Base_Classes;
using static UltraWave_Suite.Base_Classes.BLShared;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.Operator
{
    public partial class frmOperator : Form
    {
        #region Strings
        /// <summary>
        /// Title and prompt texts are looked up by key in this resource set for the current UI
        /// culture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Operator.OperatorStrings", Assembly.GetExecutingAssembly());
        #endregion
        #region Variables
        private UIModes _CurrentMode;
        private UIStatus _CurrentStatus;
        /// <summary>
        /// Only the edit constructor sets this; while it is null, Convert.ToInt32 in the loaders
        /// yields 0.
        /// </summary>
        private int? _OperatorID;
        private OperatorBusinessLogic _OperatorManager = new OperatorBusinessLogic();
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        #endregion
        #region Constructors
        /// <summary>
        /// Defaults to NewEntry, so a form built this way saves a new operator.
        /// </summary>
        public frmOperator()//Keep this For Designer to work ok
        {
            _CurrentMode = UIModes.NewEntry;
            _CurrentStatus = UIStatus.None;
            InitializeComponent();
        }

        public frmOperator(UIModes CurrentMode)
        {
            _CurrentMode = CurrentMode;
            _CurrentStatus = UIStatus.None;
            InitializeComponent();
        }

        /// <summary>
        /// Edit callers need this overload so the loaders know which operator and attached
        /// databases to read.
        /// </summary>
        public frmOperator(UIModes CurrentMode, int OperatorID)
        {
            _CurrentMode = CurrentMode;
            _OperatorID = OperatorID;
            _CurrentStatus = UIStatus.None;
            InitializeComponent();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Read by the caller after the dialog closes: Completted means a save succeeded, while
        /// ModifyInProgress means the user closed with changes and answered Yes to discarding them.
        /// </summary>
        public UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }
        #endregion
        #region Methods
        private string GetFormText()
        {
            string Title = string.Empty;
            // Any mode other than NewEntry or EditEntry takes the third title.
            switch (_CurrentMode)
            {
                case UIModes.NewEntry:
                    Title = _ResManager.GetString("String1", CurrentUICulture);
                    break;
                case UIModes.EditEntry:
                    Title = _ResManager.GetString("String2", CurrentUICulture);
                    break;
                default:
                    Title = _ResManager.GetString("String3", CurrentUICulture);
                    break;
            }
            return Title;
        }
       

        public void LoadOperator()
        {
            // If no operator is found, the fields keep their designer defaults: an empty name and
            // a checked active box.
            Operator CurrentOperator = _OperatorManager.RetrieveOperator(Convert.ToInt32(_OperatorID));
            if (CurrentOperator != null)
            {
                txtOperatorName.Text = CurrentOperator.OperatorName;
                // UpdateOperator reads the ID back from this Tag, so an update depends on this
                // method having found the operator.
                txtOperatorName.Tag = CurrentOperator.OperatorID.ToString();
                chkOperatorActive.Checked = CurrentOperator.OperatorActive;
            }
        }
        private void LoadAvailableDatabases()
        {
            List<DatabaseNode> DatabaseNodes = _NodeManager.RetrieveDatabases();

            utAvailable.Nodes.Clear();
            for (int i = 0; i < DatabaseNodes.Count; i++)
            {
                // The case-insensitive comparison leaves the rescue database out, so it can never
                // be attached from this form.
                if (DatabaseNodes[i].NodeName.ToLower() != BLShared.RescueDatabaseName.ToLower())
                {
                    // The node key is the database ID as text; LoadSelectedDatabase looks nodes up
                    // by it and GetAttachedDatabaseIDs returns it.
                    Infragistics.Win.UltraWinTree.UltraTreeNode NewNode = 
                        new Infragistics.Win.UltraWinTree.UltraTreeNode(DatabaseNodes[i].NodeID.ToString(), DatabaseNodes[i].NodeName);
                    if (DatabaseNodes[i].DatabaseIcon != null)
                    {
                        NewNode.LeftImages.Add(DatabaseNodes[i].DatabaseIcon.SystemImage);
                    }
                    utAvailable.Nodes.Add(NewNode);
                }
            }
            // With no active node, cmdAddOne does nothing until the user picks a database.
            utAvailable.ActiveNode = null;
        }

        private void LoadSelectedDatabase()
        {
            // Must run after LoadAvailableDatabases because it moves nodes out of the available
            // tree; attached databases missing there, such as the rescue one, are skipped.
            List<DatabaseNode> DatabaseNodes = _OperatorManager.RetrieveAttachedDatabases(Convert.ToInt32(_OperatorID));
            
            for (int i = 0; i < DatabaseNodes.Count; i++)
            {
                if (utAvailable.Nodes.Exists(DatabaseNodes[i].NodeID.ToString()))
                {
                    Infragistics.Win.UltraWinTree.UltraTreeNode xNode =
                        (Infragistics.Win.UltraWinTree.UltraTreeNode)utAvailable.Nodes[utAvailable.Nodes.IndexOf(DatabaseNodes[i].NodeID.ToString())];

                    // A copy goes into the selected tree and the original is removed, so each
                    // database shows in only one of the two trees.
                    utSelected.Nodes.Add(xNode.Clone());
                    xNode.Remove();
                }
            }
        }
        #endregion

        #region Events 
        private void frmOperator_Load(object sender, EventArgs e)
        {
            this.Text = GetFormText();
            LoadAvailableDatabases();
            // Both loaders run only in edit mode, and the database trees are filled before the
            // fields.
            if (_CurrentMode == UIModes.EditEntry)
            {
                LoadSelectedDatabase();
                LoadOperator();
            }
            // LoadOperator's field assignments fire ValueChanged and set ModifyInProgress;
            // resetting the status here lets an untouched form close without the unsaved-changes
            // prompt.
            _CurrentStatus = UIStatus.None;

        }

        private List<string> GetAttachedDatabaseIDs()
        {
            List<string> DatabaseIDs = new List<string>();

            for (int i = 0; i < utSelected.Nodes.Count; i++)
            {
                // Each key is a database ID as text, in the selected tree's display order.
                DatabaseIDs.Add(utSelected.Nodes[i].Key);
            }
            return DatabaseIDs;
        }

        private void SaveOperator()
        {

            // The name is trimmed. On a false result the form stays open and the status is left
            // unchanged.
            if (_OperatorManager.SaveOperator(txtOperatorName.Text.Trim()
                                                            , chkOperatorActive.Checked
                                                            , GetAttachedDatabaseIDs()))
            {
                // The status is set before Close so that FormClosing does not prompt.
                _CurrentStatus = UIStatus.Completted;
                Close();
            }
        }

        private void UpdateOperator()
        {

            // The ID comes from the name box Tag set in LoadOperator, not from _OperatorID.
            if (_OperatorManager.UpdateOperator(Convert.ToInt32(txtOperatorName.Tag.ToString())
                                                            , txtOperatorName.Text.Trim()
                                                            , chkOperatorActive.Checked 
                                                            , GetAttachedDatabaseIDs()))
            {
                    _CurrentStatus = UIStatus.Completted;
                    Close();
            }
        }

        private void Save()
        {
            try
            {
                // Modes other than NewEntry and EditEntry save nothing.
                switch (_CurrentMode)
                {
                    case UIModes.NewEntry:
                        SaveOperator();
                        break;

                    case UIModes.EditEntry:
                        UpdateOperator();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the form and method names; only the original
                // message is carried over.
                throw new GARRALIAException(ex.Message, "frmOperator", "Save()");
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperator", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        private void cmdAddOne_Click(object sender, EventArgs e)
        {
            if (utAvailable.ActiveNode != null)
            {
                utSelected.Nodes.Add(utAvailable.ActiveNode.Clone());
                utAvailable.ActiveNode.Remove();
                _CurrentStatus = UIStatus.ModifyInProgress;
            }
        }

        private void cmdAddAll_Click(object sender, EventArgs e)
        {
            // Every node is copied first and the source is cleared in one step afterwards, so the
            // loop's indexes never shift.
            for (int i = 0; i < utAvailable.Nodes.Count; i++)
            {
                utSelected.Nodes.Add(utAvailable.Nodes[i].Clone());
            }
            utAvailable.Nodes.Clear();
            _CurrentStatus = UIStatus.ModifyInProgress;
        }

        private void cmdRemoveOne_Click(object sender, EventArgs e)
        {
            if (utSelected.ActiveNode != null)
            {
                utAvailable.Nodes.Add(utSelected.ActiveNode.Clone());
                utSelected.ActiveNode.Remove();
                _CurrentStatus = UIStatus.ModifyInProgress;
            }
        }

        private void cmdRemoveAll_Click(object sender, EventArgs e)
        {
            // Mirrors cmdAddAll_Click: every node is copied back and the selected tree is then
            // cleared at once.
            for (int i = 0; i < utSelected.Nodes.Count; i++)
            {
                utAvailable.Nodes.Add(utSelected.Nodes[i].Clone());
            }
            utSelected.Nodes.Clear();
            _CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Shared by the name box and the active check box, so any edit counts as unsaved.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            _CurrentStatus = UIStatus.ModifyInProgress;
        }

        private void frmOperator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //Message pour les données non sauvegardées
                if (_CurrentStatus == UIStatus.ModifyInProgress)
                {
                    // Yes lets the close go on and drops the changes; No sets Cancel and keeps the
                    // form open.
                    if (MessageBox.Show(_ResManager.GetString("String4", CurrentUICulture), _ResManager.GetString("String5", CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    { e.Cancel = true; }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperator", "frmOperator_FormClosing(object sender, FormClosingEventArgs e)");
            }

        }

        private void frmOperator_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview, set in the designer, lets the form get these keys before the focused
                // control. Escape still goes through the FormClosing prompt, and Enter saves
                // according to the mode.
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    Save();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperator", "frmOperator_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        #endregion
    }
}
