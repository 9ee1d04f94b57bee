/*
 * Shows the survey lists of one survey type in a tree and attaches the chosen list to the given
 * category IDs through SurveyListBusinessLogic. The constructor fixes the type and sets the status
 * to None. On Load, the title is picked from resources by type, the business-logic object is
 * created for that type, and the tree is filled with one node per list. Activating a node stores
 * its ID, and the Attach button or Enter then runs the type-specific save. If the save succeeds,
 * the status becomes Completted and the form closes, so callers read CurrentStatus afterwards to
 * tell an attach from an Escape close.
 */
using System;
using System.Windows.Forms;


namespace UltraWave_Suite.SurveyList
{
    public class frmSurveyLists : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the title strings in GetFormText, looked up with the shared UI culture rather
        /// than the thread culture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.SurveyList.SurveyStrings", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Created in the Load handler, not the constructor, so it is null until the form has
        /// loaded; LoadSurveyLists and AttachSurvey both call it.
        /// </summary>
        private SurveyListBusinessLogic _SurveyListManager;

        private SurveyListBusinessLogic.SurveyListTypes _SurveyListType;

        private Base_Classes.BLShared.UIStatus _CurrentStatus;

        private string[] _CategoryIDs;

        /// <summary>
        /// Null until a tree node is activated, and AttachSurvey does nothing while it is null; it
        /// holds the ID parsed from the active node's key.
        /// </summary>
        private int? _SelectedListID;

        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.UltraWinTree.UltraTree utSurveyLists;

        private Infragistics.Win.Misc.UltraButton cmdAttach;

        public frmSurveyLists() : base()
        {
            this._SurveyListType = SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270;
            this._CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            this.InitializeComponent();
        }

        /// <summary>
        /// CategoryIDs are passed unchanged to the save call; the parameterless constructor leaves
        /// them null and defaults to the GARRALIA270 type.
        /// </summary>
        public frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes SurveyListType, string[] CategoryIDs) : base()
        {
            this._CategoryIDs = CategoryIDs;
            this._SurveyListType = SurveyListType;
            this._CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            this.InitializeComponent();
        }

        /// <summary>
        /// For example, GARRALIA270 gives String7, GARRALIA170 gives String6, and any other type
        /// gives String8.
        /// </summary>
        private string GetFormText()
        {
            string _Tmpstr = string.Empty;

            switch (_SurveyListType)
            {
                case SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270:
                    _Tmpstr = this._ResManager.GetString("String7", Base_Classes.BLShared.CurrentUICulture);
                    break;
                case SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170:
                    _Tmpstr = this._ResManager.GetString("String6", Base_Classes.BLShared.CurrentUICulture);
                    break;
                default:
                    _Tmpstr = this._ResManager.GetString("String8", Base_Classes.BLShared.CurrentUICulture);
                    break;
            }

            return _Tmpstr;
        }

        /// <summary>
        /// A false save result leaves this unchanged, so it is Completted only after a successful
        /// attach.
        /// </summary>
        public Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get { return this._CurrentStatus; }
        }

        /// <summary>
        /// Clearing first means a repeated call rebuilds the tree rather than adding duplicates.
        /// Each node's key is the list ID as text and its label is the list name, so a list with ID
        /// 42 gets key "42", which utSurveyLists_AfterActivate parses back.
        /// </summary>
        private void LoadSurveyLists()
        {
            this.utSurveyLists.Nodes.Clear();

            System.Collections.Generic.List<SurveyList> _Tmplist = this._SurveyListManager.RetrieveSurveyLists();

            for (int i = 0; i < _Tmplist.Count; i++)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode _Tmpnode = new Infragistics.Win.UltraWinTree.UltraTreeNode(_Tmplist[i].SurverListID.ToString(), _Tmplist[i].SurverListName);

                this.utSurveyLists.Nodes.Add(_Tmpnode);
            }
        }

        private void frmSurveyLists_Load(System.Object sender, System.EventArgs e)
        {
            this.Text = this.GetFormText();
            // Must run before LoadSurveyLists, which calls RetrieveSurveyLists on this object.
            this._SurveyListManager = new SurveyListBusinessLogic(this._SurveyListType);
            this.LoadSurveyLists();
        }

        private void utSurveyLists_AfterActivate(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // The key is always an ID string written by LoadSurveyLists, so the conversion gets
            // back the original list ID.
            this._SelectedListID = System.Convert.ToInt32(this.utSurveyLists.ActiveNode.Key);
        }

        /// <summary>
        /// If the save returns false, the form stays open and the status stays as it was. An
        /// unknown survey type is only logged and not thrown.
        /// </summary>
        private void AttachSurvey()
        {
            try
            {
                if (this._SelectedListID == null)
                    return;

                switch (_SurveyListType)
                {
                    case SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270:
                        if (this._SurveyListManager.SaveSurveyListItemsForSurvey270(System.Convert.ToInt32(this._SelectedListID), this._CategoryIDs))
                        {
                            this._CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                            this.Close();
                        }
                        break;
                    case SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA170:
                        if (this._SurveyListManager.SaveSurveyListItemsForSurvey170(System.Convert.ToInt32(this._SelectedListID), this._CategoryIDs))
                        {
                            this._CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                            this.Close();
                        }
                        break;
                    default:
                        Log.Instance.LogMsg("Error while attaching a Survey, could not determine the survey type.", Log.Level.Error);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the save, is rethrown as GARRALIAException carrying
                // only the message, not the inner exception.
                throw new GARRALIAException(ex.Message, "frmSurveyLists", "AttachSurvey()");
            }
        }

        /// <summary>
        /// AttachSurvey has already wrapped any failure, so this wraps it again, keeping only the
        /// message and naming this handler.
        /// </summary>
        private void cmdAttach_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                this.AttachSurvey();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmSurveyLists", "cmdAttach_Click(object sender, EventArgs e)");
            }
        }


        /// <summary>
        /// Enter calls AttachSurvey directly, so its exceptions are wrapped only once, unlike on
        /// the button path.
        /// </summary>
        private void frmSurveyLists_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.Enter)
            {
                this.AttachSurvey();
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

        /// <summary>
        /// KeyPreview lets frmSurveyLists_KeyUp see Escape and Enter even while the tree has focus.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSurveyLists));
            this.utSurveyLists = new Infragistics.Win.UltraWinTree.UltraTree();
            this.cmdAttach = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.utSurveyLists)).BeginInit();
            this.SuspendLayout();
            // 
            // utSurveyLists
            // 
            this.utSurveyLists.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utSurveyLists.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utSurveyLists, "utSurveyLists");
            this.utSurveyLists.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.utSurveyLists.Indent = 15;
            this.utSurveyLists.LeftImagesSize = new System.Drawing.Size(26, 20);
            this.utSurveyLists.Name = "utSurveyLists";
            this.utSurveyLists.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.utSurveyLists.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            this.utSurveyLists.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utSurveyLists_AfterActivate);
            // 
            // cmdAttach
            // 
            this.cmdAttach.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.cmdAttach, "cmdAttach");
            this.cmdAttach.Name = "cmdAttach";
            this.cmdAttach.Click += new System.EventHandler(this.cmdAttach_Click);
            // 
            // frmSurveyLists
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdAttach);
            this.Controls.Add(this.utSurveyLists);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSurveyLists";
            this.Load += new System.EventHandler(this.frmSurveyLists_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSurveyLists_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.utSurveyLists)).EndInit();
            this.ResumeLayout(false);
        }

    }

}
