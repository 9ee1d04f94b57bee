/*
 * Dialog for creating or editing a dated event with a description attached to a node. The
 * constructor used fixes the mode and the node and event IDs. On Load the caption is chosen by
 * mode; in edit mode the stored event fills the date and description, otherwise the date defaults
 * to now. Editing the description marks the form as modified, so closing then asks for
 * confirmation. A successful save sets the status to Completted and closes the form, which callers
 * read through CurrentStatus; handler errors are rethrown as GARRALIAException with the form and
 * method name.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Resources;
using UltraWave_Suite.Base_Classes;
using static UltraWave_Suite.Base_Classes.BLShared;

namespace UltraWave_Suite.Event
{
    /// <summary>
    /// This form is used to add a new event or useful information related to a specific node. 
    /// </summary>
    public partial class frmEvent : Form
    {
        #region Private Local Variables
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Event.EventStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private EventBusinessLogic _EventManager = new EventBusinessLogic();
        private UIModes _CurrentMode;
        private UIStatus _CurrentStatus;
        /// <summary>
        /// Both IDs stay null when the matching constructor argument is absent; Convert.ToInt32
        /// later turns null into 0, so saving from the parameterless constructor sends node ID 0.
        /// </summary>
        private int? _EventID;
        private int? _NodeID;
        #endregion

        #region Constructors
        public frmEvent()
        {
            _CurrentMode = UIModes.NewEntry;
            _CurrentStatus = UIStatus.None;
            InitializeComponent();
        }

        public frmEvent(UIModes CurrentMode, int NodeID)
        {
            _CurrentMode = CurrentMode;
            _CurrentStatus = UIStatus.None;
            _NodeID = NodeID;

            InitializeComponent();
        }

        public frmEvent(UIModes CurrentMode, int NodeID, int EventID)
        {
            _CurrentMode = CurrentMode;
            _CurrentStatus = UIStatus.None;
            _NodeID = NodeID;
            _EventID = EventID;

            InitializeComponent();
        }
        #endregion

        #region Public Properties and Methods

        /// <summary>
        /// Read by the caller after the dialog closes: it is Completted only after a successful
        /// save, otherwise None or ModifyInProgress.
        /// </summary>
        public UIStatus CurrentStatus
        {
            get
            {
                return _CurrentStatus;
            }
        }
        #endregion

        #region Private Local Methods

        private string GetFormText()
        {
            string Text = string.Empty;

            switch (_CurrentMode)
            {
                case UIModes.NewEntry:
                    Text = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                    break;
                case UIModes.EditEntry:
                    Text = _ResManager.GetString("String2", BLShared.CurrentUICulture);
                    break;
                default:
                    Text = _ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
            }

            return Text;
        }

        /// <summary>
        /// This function is used to load an event for modification
        /// </summary>
        private void LoadEvent()
        {
            // Reads the stored event by _EventID and copies its date and description into the
            // editors; a null _EventID becomes ID 0.
            Event Evt = _EventManager.RetrieveEvent(Convert.ToInt32(_EventID));

            dtpEventDate.Value = Evt.EventDateTime;
            txtDescription.Text = Evt.EventDescription;
        }
        #endregion

        #region Handlers
        private void frmEvent_Load(object sender, EventArgs e)
        {
            this.Text = GetFormText();

            if (_CurrentMode == UIModes.EditEntry)
            {
                LoadEvent();
            }
            else
            {
                dtpEventDate.Value = DateTime.Now;
            }

            dtpEventDate.FormatProvider = BLShared.PCCulture;
            // Reset last so that filling txtDescription in LoadEvent, which can raise
            // ValueChanged, does not leave the form marked as modified and bring up the close
            // prompt when nothing was edited.
            _CurrentStatus = UIStatus.None;
        }

        /// <summary>
        /// Save an event
        /// </summary>
        private void SaveEvent()
        {
            try
            {
                bool Result = false;

                // Only NewEntry inserts and only EditEntry updates; any other mode leaves Result
                // false, so the form stays open.
                switch (_CurrentMode)
                {
                    case UIModes.NewEntry:

                        // The editor's Value is formatted as text and parsed back into a DateTime
                        // with the current culture; the description is trimmed of surrounding
                        // whitespace before saving.
                        Result = _EventManager.SaveEvent(Convert.ToInt32(_NodeID), Convert.ToDateTime(dtpEventDate.Value.ToString()), txtDescription.Text.Trim());
                        break;

                    case UIModes.EditEntry:

                        Result = _EventManager.UpdateEvent(Convert.ToInt32(_EventID), Convert.ToInt32(_NodeID), Convert.ToDateTime(dtpEventDate.Value.ToString()), txtDescription.Text.Trim());
                        break;
                }

                if (Result)
                {
                    // Setting Completted before Close matters: FormClosing prompts only while the
                    // status is ModifyInProgress, so a saved form closes without asking. A false
                    // result keeps the form open and the status unchanged.
                    _CurrentStatus = UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvent", "SaveEvent()");
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveEvent();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvent", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        private void frmEvent_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape goes through Close, so unsaved edits still raise the prompt in
                // frmEvent_FormClosing; KeyPreview lets the form see the key before the focused
                // control does.
                if (e.KeyCode == Keys.Escape)
                    this.Close();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvent", "frmEvent_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void ValueChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Only the description editor is wired to this handler, so changing the date alone
                // does not mark the form as modified.
                _CurrentStatus = UIStatus.ModifyInProgress;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvent", "ValueChanged(object sender, EventArgs e)");
            }
        }

        private void frmEvent_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if ((CurrentStatus == UIStatus.ModifyInProgress))

                {
                    // Answering No cancels the close and keeps the edits; Yes closes the form and
                    // discards them without saving.
                    if ((MessageBox.Show(_ResManager.GetString("String4", BLShared.CurrentUICulture), _ResManager.GetString("String5", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
                    {
                        e.Cancel = true;
                    }
                }
            }

            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmEvent", "frmEvent_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }
        #endregion
    }
}
