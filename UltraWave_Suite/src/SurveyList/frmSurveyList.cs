/*
 * Enters a new survey-list name or edits an existing one, then saves it through
 * SurveyListBusinessLogic. The constructors fix the mode, list type and list ID, and the typed
 * ones also create the business object and cap the name length. In edit mode, Load fills the text
 * box and keeps the record's ID in its Tag and its order in _ListOrder. The Save button and Enter
 * both go to SaveSurveyList, which inserts or updates and closes the form on success. Callers then
 * read CurrentStatus and LastSavedListID.
 */
using System;
using System.Text;
using UltraWave_Suite.Base_Classes;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using System.Resources;
using System.Reflection;

namespace UltraWave_Suite.SurveyList
{
    public class frmSurveyList : System.Windows.Forms.Form
    {
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.SurveyList.SurveyStrings", Assembly.GetExecutingAssembly
            ());

        /// <summary>
        /// Only the typed constructors create this; after the parameterless constructor it stays
        /// null and SaveSurveyList does nothing.
        /// </summary>
        private SurveyListBusinessLogic _SurveyManager;
        private BLShared.UIModes _CurrentMode;
        private BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// _ListID is the edited list's ID or the ID returned by a new save; _ListOrder is filled
        /// only in edit mode and passed back unchanged by UpdateList.
        /// </summary>
        private System.Nullable<int> _ListID = null,
            _ListOrder = null;
        
        //** GARRALIA Variables
        SurveyListBusinessLogic.SurveyListTypes _ListType;

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtListName;
        private System.Windows.Forms.Label label1;

        public frmSurveyList()
        {
            _CurrentMode = BLShared.UIModes.NewEntry;
            _CurrentStatus = BLShared.UIStatus.None;
            _ListType = SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270;

            InitializeComponent();
        }

        public frmSurveyList(SurveyListBusinessLogic.SurveyListTypes ListType)
        {
            _CurrentMode = BLShared.UIModes.NewEntry;
            _CurrentStatus = BLShared.UIStatus.None;
            _ListType = ListType;

            _SurveyManager = new SurveyListBusinessLogic(ListType);

            InitializeComponent();

            // Device name limits: 12 characters for GARRALIA170, 30 for GARRALIA270. Other list types keep
            // the designer default.
            switch (ListType)
            {
                // Max length based   
                case (SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170):
                    txtListName.MaxLength = 12;
                    break;
                   
                case (SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270):
                    txtListName.MaxLength = 30;
                    break;
            }


        }

        /// <summary>
        /// Edit-mode entry point: Load uses ListID to fetch the record. The name limits match the
        /// two-argument constructor.
        /// </summary>
        public frmSurveyList(SurveyListBusinessLogic.SurveyListTypes ListType, BLShared.UIModes CurrentMode, int ListID)
        {
            _CurrentMode = CurrentMode;
            _CurrentStatus = BLShared.UIStatus.None;
            _ListType = ListType;
            _ListID = ListID;
            
            _SurveyManager = new SurveyListBusinessLogic(ListType);

            InitializeComponent();

            switch (ListType)
            {
                // Max length based   
                case (SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170):
                    txtListName.MaxLength = 12;
                    break;

                case (SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270):
                    txtListName.MaxLength = 30;
                    break;
            }
        }

        /// <summary>
        /// Picks the title resource by mode: one string for NewEntry, one for EditEntry and a third
        /// for any other mode.
        /// </summary>
        private string GetFormText()
        {
            string FormTxt = string.Empty;


            switch (_CurrentMode)
            {
                case BLShared.UIModes.NewEntry:
                    FormTxt = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                    break;
                case BLShared.UIModes.EditEntry:
                    FormTxt = _ResManager.GetString("String2", BLShared.CurrentUICulture);
                    break;
                default:
                    FormTxt = _ResManager.GetString("String3", BLShared.CurrentUICulture);
                    break;
            }

            return FormTxt;
        }

        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// Null until a new entry is saved; in edit mode it holds the ID passed to the constructor.
        /// </summary>
        public System.Nullable<int> LastSavedListID
        {
            get { return _ListID; }
        }

        //** GARRALIA Functions **//
        #region GARRALIA Functions


        private bool SaveList()
        {
            // The name is trimmed first, so "  A1  " is stored as "A1". A null result returns
            // false and the form stays open.
            SurveyList newSurvey = _SurveyManager.SaveAndRetriveSurveyList(txtListName.Text.Trim());
            if (newSurvey != null)
            {
                _ListID = newSurvey.SurverListID;
                return true;
            }
            return false;
        }

        private bool UpdateList()
        {
            // The ID comes from the text box Tag that Load set, not from _ListID; a missing order
            // is sent as 0.
            return _SurveyManager.UpdateSurveyList(Convert.ToInt32(txtListName.Tag.ToString()), txtListName.Text.Trim(), Convert.ToInt32(_ListOrder ?? 0));
        }
        #endregion

        private void SaveSurveyList()
        {
            if (_SurveyManager == null)
            {
                return;
            }

            bool tSave = false;

            // Modes other than NewEntry and EditEntry leave tSave false, so nothing is saved.
            if (_CurrentMode == BLShared.UIModes.NewEntry)
            {
                // saving
                tSave = SaveList();
            }
            else if (_CurrentMode == BLShared.UIModes.EditEntry)
            {
                // update
                tSave = UpdateList();
            }

            if (tSave)
            {
                // The status is set before Close so FormClosing does not ask about unsaved
                // changes.
                _CurrentStatus = BLShared.UIStatus.Completted;
                this.Close();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveSurveyList();
        }

        private void frmSurveyList_Load(object sender, EventArgs e)
        {
            // get the window text			
            this.GetFormText();

            if (_CurrentMode == BLShared.UIModes.EditEntry)
            {

                // A null _ListID is looked up as ID 0.
                SurveyList oList = _SurveyManager.RetrieveSurveyList(Convert.ToInt32(_ListID ?? 0));
                _ListOrder = oList.ListOrder;
                // Setting Text raises TextChanged, so the status becomes ModifyInProgress before
                // the user types anything.
                txtListName.Text = oList.SurverListName;
                txtListName.Tag = oList.SurverListID.ToString();
            }
            txtListName.Focus();
        }

        private void frmSurveyList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {

        }

        private void txtListName_TextChanged(object sender, EventArgs e)
        {
            // Any text change, typed or set in code, turns on the close prompt.
            _CurrentStatus = BLShared.UIStatus.ModifyInProgress;
        }

        private void frmSurveyList_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only ModifyInProgress prompts. Answering No cancels the close and Yes lets it
            // proceed.
            if (_CurrentStatus == BLShared.UIStatus.ModifyInProgress)
            {
                if (System.Windows.Forms.MessageBox.Show(_ResManager.GetString("String4", BLShared.CurrentUICulture), _ResManager.GetString("String5", BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the text box. Escape closes through
        /// FormClosing, and Enter saves.
        /// </summary>
        private void frmSurveyList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                SaveSurveyList();
            }
        }

        private void txtListName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character code, for example 'a' = 97 becomes 65 ('A') in the GARRALIA170 branch.
            int asc = Convert.ToInt32(e.KeyChar);

            switch (_ListType)
            {
                case (SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170):
                    // GARRALIA170 names are uppercase only; lowercase letters are changed before the
                    // check.
                    if ((asc >= 97 && asc <= 122))
                    {
                        //convert lower case char into upper case char
                        asc = asc - 32;
                        e.KeyChar = Convert.ToChar(asc);
                    }

                    // After the conversion, anything else is dropped by setting Handled; for
                    // example, '-' (45) is rejected.
                    if (((asc >= 65 && asc <= 90) || (asc >= 48 && asc <= 57) || (asc == 32 || asc == 8)))
                    { e.Handled = false; }	// white-space, A-Z, 0-9 & Backspace are allowed
                    else
                    { e.Handled = true; }
                    break;
                case (SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270):
                    // GARRALIA270 takes printable ASCII 32..126 and Backspace; other list types are not
                    // filtered.
                    if ((asc >= 32 && asc <= 126) || (asc == 8))
                    { e.Handled = false; }	// printable characters & Backspace are allowed
                    else
                    { e.Handled = true; }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSurveyList));
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtListName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtListName);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtListName
            // 
            resources.ApplyResources(this.txtListName, "txtListName");
            this.txtListName.Name = "txtListName";
            this.txtListName.TextChanged += new System.EventHandler(this.txtListName_TextChanged);
            this.txtListName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtListName_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // frmSurveyList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSurveyList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSurveyList_FormClosing);
            this.Load += new System.EventHandler(this.frmSurveyList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSurveyList_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
