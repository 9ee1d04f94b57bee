/*
 * Dialog for creating or editing one tree node: a name, a second upper-case name, a set of icon
 * images and an optional navigation image. The constructors fix the mode and the parent and node
 * IDs before InitializeComponent, and Load sets the title and, in edit mode, fills the controls
 * from NodeBusinessLogic. The add and remove buttons change the icon panel or the navigation
 * picture and set the status to ModifyInProgress. The save button rejects reserved branch names,
 * then Save sends the work to SaveTreeNode or UpdateTreeNode, which collect icon IDs from the
 * PictureBox tags and call the node manager. FormClosing asks for confirmation while changes are
 * pending, and callers read CurrentStatus, TreeNodeID and SurveyRefershNeeded after the dialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;


namespace UltraWave_Suite.Node
{
    public partial class frmTreeNode : Form
    {
        #region Private Variables
        /// <summary>
        /// Re-created for NodeImage before each use in cmdAddIcon_Click, SaveTreeNode and
        /// UpdateTreeNode, so nothing carries over between those calls.
        /// </summary>
        private UltraWave_Suite.SystemImage.ImageBusinessLogic _ImageManager;
        /// <summary>
        /// Source of the title and message texts, always looked up with BLShared.CurrentUICulture.
        /// </summary>
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Chooses the window title, whether Load reads the node from the database, and whether
        /// Save inserts or updates.
        /// </summary>
        private UltraWave_Suite.Base_Classes.BLShared.UIModes _CurrentMode;
        /// <summary>
        /// Goes None after load, ModifyInProgress after any edit, and Completted after a successful
        /// save. FormClosing reads it to decide whether to prompt.
        /// </summary>
        private UltraWave_Suite.Base_Classes.BLShared.UIStatus _CurrentStatus;
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Null in new mode until SaveTreeNode stores the ID returned by the manager. LoadTreeNode
        /// does nothing while it is null.
        /// </summary>
        private int? _TreeNodeID;
        /// <summary>
        /// Replaced in LoadTreeNode by the stored parent. When still null it reaches the manager as
        /// 0, because Convert.ToInt32 of a null object returns 0.
        /// </summary>
        private int? _ParentNodeID;
        /// <summary>
        /// Only filled by LoadTreeNode and passed back unchanged by UpdateTreeNode.
        /// </summary>
        private int? _NodeOrder;
        /// <summary>
        /// Stays Guid.Empty until LoadTreeNode copies the stored node's guid, which UpdateTreeNode
        /// then sends back.
        /// </summary>
        private System.Guid _uid = System.Guid.Empty;
        /// <summary>
        /// Last icon clicked in the panel, and the one cmdRemoveIcon_Click removes. It is cleared
        /// after removal.
        /// </summary>
        private PictureBox _SelectedBox = null;
        /// <summary>
        /// Copied from the node manager only after a successful insert. Edits leave it false.
        /// </summary>
        private bool _SurveyRefersh;
        /// <summary>
        /// The navigation image handed to the manager on save, where null means none. It is set by
        /// LoadTreeNode and cmdAddImage_Click and cleared by cmdRemoveImage_Click.
        /// </summary>
        private UltraWave_Suite.SystemImage.SysImage navImage = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Opens in NewEntry mode with no parent, so a save passes parent 0.
        /// </summary>
        public frmTreeNode()
        {
            _CurrentMode = UltraWave_Suite.Base_Classes.BLShared.UIModes.NewEntry;
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
            this.InitializeComponent();
        }
        /// <summary>
        /// Fields are set before InitializeComponent so they are ready when the Load event reads
        /// them.
        /// </summary>
        public frmTreeNode(UltraWave_Suite.Base_Classes.BLShared.UIModes CurrentMode, int ParentNodeID)
        {
            _CurrentMode = CurrentMode;
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
            _ParentNodeID = ParentNodeID;
            this.InitializeComponent();
        }
        /// <summary>
        /// Supplies the node ID that LoadTreeNode needs, which makes this the constructor for
        /// EditEntry.
        /// </summary>
        public frmTreeNode(UltraWave_Suite.Base_Classes.BLShared.UIModes CurrentMode, int ParentNodeID, int TreeNodeID)
        {
            _CurrentMode = CurrentMode;
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
            _TreeNodeID = TreeNodeID;
            _ParentNodeID = ParentNodeID;
            this.InitializeComponent();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Callers check this for Completted after ShowDialog to learn whether the node was stored.
        /// </summary>
        public UltraWave_Suite.Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }
        /// <summary>
        /// True only when the manager asked for it after a new node was inserted.
        /// </summary>
        public bool SurveyRefershNeeded
        {
            get { return _SurveyRefersh; }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Any mode other than NewEntry or EditEntry falls to the default resource text.
        /// </summary>
        private string GetFormText()
        {
            string tmpStr = string.Empty;

            switch (_CurrentMode)
            {
                case UltraWave_Suite.Base_Classes.BLShared.UIModes.NewEntry:
                    tmpStr = _ResManager.GetString("String42", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
                    break;
                case UltraWave_Suite.Base_Classes.BLShared.UIModes.EditEntry:
                    tmpStr = _ResManager.GetString("String43", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
                    break;
                default:
                    tmpStr = _ResManager.GetString("String44", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
                    break;
            }

            return tmpStr;
        }

        private void ShowGARRALIA170NameIfNeeded()
        {

        }

        /// <summary>
        /// In edit mode this is the node being edited. In new mode it is the ID returned by a
        /// successful save, and null otherwise.
        /// </summary>
        public int? TreeNodeID
        {
            get { return _TreeNodeID; }
        }

        /// <summary>
        /// Loads Tree node icon images, custom text and the navigation image.
        /// </summary>
        private void LoadTreeNode()
        {
            if (_TreeNodeID == null)
                return;

            // The null case was handled above, so this conversion always sees the real node ID.
            var currentNode = _NodeManager.RetrieveTreeNode(Convert.ToInt32(_TreeNodeID));
            _uid = currentNode.m_guid;
            _ParentNodeID = currentNode.ParentID;
            _NodeOrder = currentNode.NodeOrder;
            txtNodeName.Text = currentNode.NodeName;
            // The node ID is kept as text on the name box.
            txtNodeName.Tag = currentNode.NodeID.ToString();
            TxtGARRALIA170Name.Text = currentNode.NodeName170;

            // Stored icons go through the same AddNodeIcon path as icons picked by hand, so the
            // save methods can read every panel tag the same way.
            for (int iLoop = 0; iLoop < currentNode.NodeIcons.Count; iLoop++)
                AddNodeIcon(currentNode.NodeIcons[iLoop]);

            // The picture's Tag holds the image ID, or an empty string when there is no navigation
            // image.
            if (currentNode.NavigationImage != null)
            {
                this.navImage = currentNode.NavigationImage;
                picNavigationImage.Image = currentNode.NavigationImage.OriginalSystemImage;
                picNavigationImage.Tag = currentNode.NavigationImage.ImageID;
            }
            else
            {
                this.navImage = null;
                picNavigationImage.Image = null;
                picNavigationImage.Tag = string.Empty;
            }
        }

        /// <summary>
        /// Event being fired when the form is loaded.
        /// </summary>
        /// <param name="sender">the object that sent this event</param>
        /// <param name="e">this events arguments</param>
        private void frmTreeNode_Load(object sender, EventArgs e)
        {
            // The title is set first, so it shows even if loading the node fails.
            this.Text = GetFormText();
            ShowGARRALIA170NameIfNeeded();

            // Only edit mode reads existing data. New entries start with empty controls.
            if (_CurrentMode.Equals(UltraWave_Suite.Base_Classes.BLShared.UIModes.EditEntry))
                LoadTreeNode();

            // Reset after loading because filling txtNodeName and TxtGARRALIA170Name fires their
            // ValueChanged handlers, which set ModifyInProgress. Without this reset, closing an
            // untouched edit dialog would still ask about unsaved changes.
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.None;
        }

        /// <summary>
        /// Builds a SysImage from a chosen file and shows it. Nothing is written to the database
        /// here, because storing the image is left to SaveTreeNode or UpdateTreeNode.
        /// </summary>
        private void cmdAddImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "All File Formats (*.*)|*.*|Bitmap Files (*.bmp)|*.bmp|Png Files (*.png)|*.png|Jpg Files (*.jpg)|*.jpg|Tif Files (*.tif)|*.tif|Gif Files (*.gif)|*.gif";
            // FilterIndex is 1-based, so 1 selects the first entry, "All File Formats".
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                navImage = new UltraWave_Suite.SystemImage.SysImage(openFileDialog1.FileName);

                if (navImage != null)
                {
                    // Typing the image as NavigationImage keeps it apart from the node icons,
                    // which use NodeImage.
                    navImage.ImageType = UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NavigationImage;
                    picNavigationImage.Image = navImage.OriginalSystemImage;
                    // The image ID text goes into Tag, which the save methods test before they
                    // store the image.
                    picNavigationImage.Tag = navImage.ImageID.ToString();
                    _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.ModifyInProgress;
                }
            }
        }

        /// <summary>
        /// Adds an icon to the images panel.
        /// </summary>
        /// <param name="CurrentImage">in:  The current selected image to be added to the panel.</param>
        private void AddNodeIcon(UltraWave_Suite.SystemImage.SysImage CurrentImage)
        {
            // Each box is 10 pixels wider and taller than its image and centers it, leaving a 5
            // pixel margin for the hover border and selection color. A 16x16 icon, for example,
            // gets a 26x26 box. The Tag keeps the image ID as text for the save methods, and the
            // flow layout manager bound to pImages places the box.
            PictureBox pBox = new PictureBox();
            pBox.Width = CurrentImage.SystemImage.Width + 10;
            pBox.Height = CurrentImage.SystemImage.Height + 10;
            pBox.SizeMode = PictureBoxSizeMode.CenterImage;
            pBox.Tag = CurrentImage.ImageID.ToString();
            pBox.Image = CurrentImage.SystemImage;
            pBox.Click += new EventHandler(pBox_Click);
            pBox.MouseEnter += new EventHandler(pBox_MouseEnter);
            pImages.Controls.Add(pBox);
        }

        /// <summary>
        /// Shows the image manager and adds the selected image to the panel.
        /// </summary>
        /// <param name="sender">The object that sent this event.</param>
        /// <param name="e">this events arguments.</param>
        private void cmdAddIcon_Click(object sender, EventArgs e)
        {
            // Opens the image manager modally in SelectImage mode for node images.
            UltraWave_Suite.SystemImage.frmImages tmpf = new UltraWave_Suite.SystemImage.frmImages(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, UltraWave_Suite.SystemImage.ImageBusinessLogic.ControlMode.SelectImage);
            tmpf.ShowDialog();

            // An image is added only when the manager reports Completted. Nothing checks whether
            // the icon is already in the panel, so picking the same image twice adds two boxes.
            if (tmpf.CurrentStatus.Equals(UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted))
            {
                _ImageManager = new UltraWave_Suite.SystemImage.ImageBusinessLogic(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage);
                var currentImage = _ImageManager.RetrieveImage(Convert.ToInt32(tmpf.SelectedImageID));
                AddNodeIcon(currentImage);
                _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.ModifyInProgress;
            }
        }

        /// <summary>
        /// Event being fired when the cursor mouse enters the bounds of node icon.
        /// </summary>
        /// <param name="sender">the object that sent this event</param>
        /// <param name="e">this events arguments</param>
        private void pBox_MouseEnter(object sender, EventArgs e)
        {
            // Clears every border and then borders the box under the mouse, so only one box is
            // outlined at a time. The cast needs pImages to hold only PictureBoxes, and
            // AddNodeIcon is the only code that adds to it.
            for (int iLoop = 0; iLoop < pImages.Controls.Count; iLoop++)
                ((PictureBox)pImages.Controls[iLoop]).BorderStyle = System.Windows.Forms.BorderStyle.None;

            ((PictureBox)sender).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Event being fired when the user clicks on a node icon.
        /// </summary>
        /// <param name="sender">the object that sent this event</param>
        /// <param name="e">this events arguments</param>
        private void pBox_Click(object sender, EventArgs e)
        {
            // Selection is shown by background color, apart from the hover border. Every box is
            // reset to White first, so only one box is highlighted.
            for (int iLoop = 0; iLoop < pImages.Controls.Count; iLoop++)
                ((PictureBox)pImages.Controls[iLoop]).BackColor = Color.White;

            var tmpPbx = (PictureBox)sender;
            tmpPbx.BackColor = Color.LightSteelBlue;
            tmpPbx.Focus();
            pImages.Refresh();
            // Remembered so the remove-icon button knows which box to take out.
            _SelectedBox = tmpPbx;
        }

        /// <summary>
        /// Removes the image from the panel.
        /// </summary>
        /// <param name="sender">The object that sent this event.</param>
        /// <param name="e">this events arguments.</param>
        private void cmdRemoveImage_Click(object sender, EventArgs e)
        {
            // Only clears the form's copy of the image. The stored node changes when it is saved.
            picNavigationImage.Image = null;
            picNavigationImage.Tag = string.Empty;
            navImage = null;
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Removes an icon from the panel.
        /// </summary>
        /// <param name="sender">The object that sent this event.</param>
        /// <param name="e">this events arguments.</param>
        private void cmdRemoveIcon_Click(object sender, EventArgs e)
        {
            // Clicking remove with nothing selected does nothing and leaves the status unchanged.
            if (_SelectedBox != null)
            {
                pImages.Controls.Remove(_SelectedBox);
                _SelectedBox = null;
                _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.ModifyInProgress;
            }
        }

        /// <summary>
        /// Saves currently selected node icons and node name to the database when Node mode is new.
        /// </summary>
        private bool SaveTreeNode()
        {
            // Stays empty when the panel has no icons, so the manager always gets a list.
            var tmpSysImages = new List<UltraWave_Suite.SystemImage.SysImage>();

            if (pImages.Controls.Count > 0)
            {
                _ImageManager = new UltraWave_Suite.SystemImage.ImageBusinessLogic(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage);

                var tmpImageIDs = new List<string>();

                // IDs are collected in panel order from the tags AddNodeIcon set.
                for (int iLoop = 0; iLoop < pImages.Controls.Count; iLoop++)
                    tmpImageIDs.Add(pImages.Controls[iLoop].Tag.ToString());

                tmpSysImages = _ImageManager.RetrieveSystemImages(tmpImageIDs);
            }

            // The navigation image is stored first only when a picture is shown and its Tag text
            // is empty. The returned ID is written into navImage before the node is saved.
            if (picNavigationImage.Image != null && picNavigationImage.Tag.ToString() == string.Empty)
            {
                UltraWave_Suite.SystemImage.ImageBusinessLogic _NavImageManager = new UltraWave_Suite.SystemImage.ImageBusinessLogic(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NavigationImage);
                navImage.ImageID = _NavImageManager.SaveImage(navImage);
            }

            // Both names are trimmed. A null parent is sent as 0.
            _TreeNodeID = _NodeManager.SaveTreeNode(Convert.ToInt32(_ParentNodeID), txtNodeName.Text.Trim(), TxtGARRALIA170Name.Text.Trim(), tmpSysImages, navImage);

            // Success means the manager returned an ID, which also stays in _TreeNodeID for the
            // TreeNodeID property.
            if (_TreeNodeID != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Updates currently selected node icons and node name to the database when the node mode is edit.
        /// </summary>
        private bool UpdateTreeNode()
        {
            // Collects icons and the navigation image the same way SaveTreeNode does.
            var tmpSysImages = new List<UltraWave_Suite.SystemImage.SysImage>();

            if (pImages.Controls.Count > 0)
            {
                _ImageManager = new UltraWave_Suite.SystemImage.ImageBusinessLogic(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage);

                var tmpImageIDs = new List<string>();

                for (int iLoop = 0; iLoop < pImages.Controls.Count; iLoop++)
                    tmpImageIDs.Add(pImages.Controls[iLoop].Tag.ToString());

                tmpSysImages = _ImageManager.RetrieveSystemImages(tmpImageIDs);
            }

            if (picNavigationImage.Image != null && picNavigationImage.Tag.ToString() == string.Empty)
            {
                UltraWave_Suite.SystemImage.ImageBusinessLogic _NavImageManager = new UltraWave_Suite.SystemImage.ImageBusinessLogic(UltraWave_Suite.SystemImage.ImageBusinessLogic.ImageTypes.NavigationImage);
                navImage.ImageID = _NavImageManager.SaveImage(navImage);
            }

            // Sends back the guid, parent and order read in LoadTreeNode together with the edited
            // values, and returns the manager's result.
            return _NodeManager.UpdateTreeNode(_uid, Convert.ToInt32(_TreeNodeID), Convert.ToInt32(_ParentNodeID), txtNodeName.Text.Trim(), TxtGARRALIA170Name.Text.Trim(), tmpSysImages, navImage, Convert.ToInt32(_NodeOrder));
        }

        /// <summary>
        /// Saves / Updates node to the data base when form mode is New or Edit.
        /// </summary>
        private void Save()
        {
            // Any error is rethrown as GARRALIAException with the form and method names. When the
            // save or update returns false, the dialog stays open with its status unchanged, so
            // closing it still prompts.
            try
            {
                if (_CurrentMode.Equals(UltraWave_Suite.Base_Classes.BLShared.UIModes.NewEntry))
                {
                    if (SaveTreeNode())
                    {
                        _SurveyRefersh = _NodeManager.SurveyRefershNeeded;
                        // The status is set to Completted before Close, so FormClosing does not
                        // ask about unsaved changes.
                        _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted;
                        this.Close();
                    }
                }
                else
                    if (_CurrentMode.Equals(UltraWave_Suite.Base_Classes.BLShared.UIModes.EditEntry))
                        if (UpdateTreeNode())
                        {
                            // Edits leave the survey refresh flag untouched.
                            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted;
                            this.Close();
                        }
            }
            catch (Exception e)
            {
                throw new GARRALIAException(e.Message, "frmTreeNode", "Save()");
            }
        }

        /// <summary>
        /// Event being fired when the user clicks the save button.
        /// </summary>
        /// <param name="sender">the object that sent this event</param>
        /// <param name="e">this events arguments</param>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed name is compared, ignoring case, with three reserved branch node
                // names. On a match a warning is shown and nothing is saved.
                if (txtNodeName.Text.Trim().ToLower() == UltraWave_Suite.Base_Classes.BLShared.DMBranchNodeName.ToLower() ||
                    txtNodeName.Text.Trim().ToLower() == UltraWave_Suite.Base_Classes.BLShared.GARRALIA170BranchNodeName.ToLower() ||
                    txtNodeName.Text.Trim().ToLower() == UltraWave_Suite.Base_Classes.BLShared.GARRALIA270BranchNodeName.ToLower())
                {
                    MessageBox.Show(UltraWave_Suite.Base_Classes.BLShared.DMBranchNodeName + _ResManager.GetString("String31", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String32", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                    Save();


            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeNode", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Event being fired when the node name value changes.
        /// </summary>
        /// <param name="sender">the object that sent this event</param>
        /// <param name="e">this event arguements</param>
        private void txtNodeName_ValueChanged(object sender, EventArgs e)
        {
            // Also fires when LoadTreeNode fills the box, which is why Load resets the status
            // afterwards.
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Event being fired when the GARRALIA170 name value changes.
        /// </summary>
        /// <param name="sender">the object that sent this event</param>
        /// <param name="e">this event arguements</param>
        private void TxtGARRALIA170Name_ValueChanged(object sender, EventArgs e)
        {
            // Like the node name handler, this also fires during loading.
            _CurrentStatus = UltraWave_Suite.Base_Classes.BLShared.UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control. Escape closes
        /// through FormClosing and its prompt, and Return acts like the save button.
        /// </summary>
        private void frmTreeNode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                    this.Close();
                else
                    if (e.KeyCode == Keys.Return)
                        cmdSave_Click(sender, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeNode", "frmTreeNode_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Only ModifyInProgress prompts. Answering No cancels the close, and Yes closes without
        /// saving.
        /// </summary>
        private void frmTreeNode_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_CurrentStatus == UltraWave_Suite.Base_Classes.BLShared.UIStatus.ModifyInProgress)
                {
                    if (MessageBox.Show(_ResManager.GetString("String6", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String7", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeNode", "frmTreeNode_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        private void txtNodeName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts printable ASCII from 32 (space) to 126 plus backspace (8). Anything else
                // is swallowed, for example tab or accented letters.
                int tmpKeyValue = Convert.ToInt32(e.KeyChar);

                if ((tmpKeyValue >= 32 && tmpKeyValue <= 126) || tmpKeyValue == 8)
                    e.Handled = false;
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeNode", "txtNodeName_KeyPress(object sender, KeyPressEventArgs e)");
            }
        }

        private void TxtGARRALIA170Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int tmpKeyValue = Convert.ToInt32(e.KeyChar);
                // Lower-case a to z (97 to 122) is shifted down by 32 to upper case. For example
                // 'b' (98) becomes 66, 'B', and the changed KeyChar is what gets typed.
                if (tmpKeyValue >= 97 && tmpKeyValue <= 122)
                {
                    tmpKeyValue -= 32;
                    e.KeyChar = Convert.ToChar(tmpKeyValue);
                }
                // After the shift, only A to Z, 0 to 9, space and backspace get through, within
                // the 12-character limit set on this box.
                if ((tmpKeyValue >= 65 && tmpKeyValue <= 90) || (tmpKeyValue >= 48 && tmpKeyValue <= 57) || (tmpKeyValue == 32 || tmpKeyValue == 8))
                    e.Handled = false;
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmTreeNode", "TxtGARRALIA170Name_KeyPress(object sender, KeyPressEventArgs e)");
            }
        }
        #endregion
    }
}
