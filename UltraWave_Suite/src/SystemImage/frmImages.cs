/*
 * Dialog that lists images of one type a page at a time and either lets the user pick one or lets
 * them upload and delete images. The typed constructor creates an ImageBusinessLogic and shows the
 * buttons for the chosen mode. On load the form fills the view-style combo, sizes the page
 * scrollbar from the page count and shows the first page. Activating a list item records its ID,
 * which select and delete then act on. Callers read CurrentStatus and SelectedImageID after the
 * form closes, and closing the form clears the data layer's browser list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemImage
{
    public partial class frmImages : Form
    {
        #region Private Members
        /// <summary>
        /// Stays None until a select, delete or upload action runs; it is never reset afterwards.
        /// </summary>
        private BLShared.UIStatus _CurrentStatus;
        private ImageBusinessLogic _ImageManager;
        private ImageBusinessLogic.ControlMode _Mode;
        private ImageBusinessLogic.ImageTypes _ImageType;
        /// <summary>
        /// Null until a list item is activated, and set back to null after a successful delete.
        /// </summary>
        private int? _SelectedImageID;
        /// <summary>
        /// Page last shown in the list. It starts at -1, so it can differ from any scrollbar value
        /// before the first load; the scrollbar handlers compare against it to skip reloading the
        /// same page.
        /// </summary>
        int currentPage = -1;
        #endregion

        #region Constructor / Initialization

        /// <summary>
        /// Sets only the status; the image type, mode and image manager are filled in only by the
        /// other constructor.
        /// </summary>
        public frmImages()
        {
            _CurrentStatus = BLShared.UIStatus.None;
            InitializeComponent();
        }

        public frmImages(ImageBusinessLogic.ImageTypes ImageType, ImageBusinessLogic.ControlMode Mode)
        {
            // Must run before the switch below, because the buttons it shows and hides are created
            // here.
            InitializeComponent();

            _Mode = Mode;
            _CurrentStatus = BLShared.UIStatus.None;
            _ImageType = ImageType;
            _ImageManager = new ImageBusinessLogic(ImageType);

            switch (Mode)
            {
                case ImageBusinessLogic.ControlMode.SelectImage:
                    {
                        cmdUploadNew.Visible = false;
                        cmdDelete.Visible = false;
                        cmdSelect.Visible = true;
                        break;
                    }
                case ImageBusinessLogic.ControlMode.ManageImage:
                    {
                        cmdSelect.Visible = false;
                        cmdUploadNew.Visible = true;
                        cmdDelete.Visible = true;
                        break;
                    }
            }
        }
        #endregion

        #region Public Methods and Properties
        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        public int? SelectedImageID
        {
            get { return _SelectedImageID; }
        }

        #endregion
        #region Private Methods

        private void frmImages_Load(object sender, System.EventArgs e)
        {
            // Each entry's data value is the style's integer value, because an enum's GetHashCode
            // returns its underlying value; cmbView_ValueChanged turns that value back into a
            // style.
            cmbView.Items.Add(((UltraListViewStyle)0).GetHashCode(), ((UltraListViewStyle)0).ToString());
            cmbView.Items.Add(((UltraListViewStyle)1).GetHashCode(), ((UltraListViewStyle)1).ToString());
            cmbView.Items.Add(((UltraListViewStyle)2).GetHashCode(), ((UltraListViewStyle)2).ToString());
            cmbView.Items.Add(((UltraListViewStyle)4).GetHashCode(), ((UltraListViewStyle)4).ToString());
            cmbView.Items.Add(((UltraListViewStyle)3).GetHashCode(), ((UltraListViewStyle)3).ToString());
            usPages.Minimum = 0;
            // Page indexes start at 0, and the upper bound comes straight from the business
            // layer's page count.
            usPages.Maximum = _ImageManager.RetrievePageCount();
            usPages.Value = 0;

            // Gives the icon, thumbnail and tile views the tree-node icon size for these two
            // types; other types keep the designer sizes.
            if (_ImageType == ImageBusinessLogic.ImageTypes.NodeImage || _ImageType == ImageBusinessLogic.ImageTypes.DefaultImages)
            {
                ultraListView1.ViewSettingsIcons.ImageSize = BLShared.TreeNodeIconSize;
                ultraListView1.ViewSettingsThumbnails.ImageSize = BLShared.TreeNodeIconSize;
                ultraListView1.ViewSettingsTiles.ImageSize = BLShared.TreeNodeIconSize;
            }

            // Setting the value fires cmbView_ValueChanged, which switches the list to this style
            // before the images are loaded.
            cmbView.Value = ((UltraListViewStyle)1).GetHashCode();

            LoadImages();
        }

        /// <summary>
        /// Loads the page the scrollbar points at and records it in currentPage.
        /// </summary>
        private void LoadImages()
        {
            DateTime oldTime = DateTime.Now;
            Cursor = Cursors.WaitCursor;
            ultraListView1.Items.Clear();
            // Repaints the emptied list before the fetch runs, so old items are not left on screen
            // while the data loads.
            ultraListView1.Update();
            List<SysImage> Images = _ImageManager.RetrieveSystemImages(usPages.Value);
            // Items are added between BeginUpdate and EndUpdate so the control redraws once, not
            // once per image.
            ultraListView1.BeginUpdate();
            for (int i = 0; i < Images.Count; i++)
            {
                AddListItem(Images[i]);
            }
            ultraListView1.EndUpdate();
            currentPage = usPages.Value;
            Cursor = Cursors.Default;
            double span = DateTime.Now.Subtract(oldTime).TotalSeconds;
        }

        /// <summary>
        /// Sub-items are passed in the same order as the designer's sub-item columns: format,
        /// horizontal by vertical resolution, then size.
        /// </summary>
        private void AddListItem(SysImage image)
        {
            UltraListViewSubItem subViewResolutionType = new UltraListViewSubItem();
            UltraListViewSubItem subViewWidthHeight = new UltraListViewSubItem();
            UltraListViewSubItem subViewFileSize = new UltraListViewSubItem();
            subViewResolutionType.Value = image.ImageFormat;
            subViewWidthHeight.Value = image.SystemImage.HorizontalResolution.ToString() + " x " + image.SystemImage.VerticalResolution.ToString();
            subViewFileSize.Value = image.Size;
            UltraListViewSubItem[] subitems = new UltraListViewSubItem[] { subViewResolutionType, subViewWidthHeight, subViewFileSize };

            UltraListViewItem item = new UltraListViewItem(image.ImageName, subitems);
            // The key is the image ID as text (ID 42 gives "42"). ultraListView1_ItemActivated
            // parses it back into _SelectedImageID, and Delete uses it to find the row to remove.
            item.Key = image.ImageID.ToString();
            item.Appearance.Image = image.SystemImage;
            ultraListView1.Items.Add(item);
        }

        private void Upload()
        {
            try
            {
                fdImages.Multiselect = false;
                fdImages.Filter = ("All File Formats (*.*)|*.*|Icon Files (*.ico)|*.ico|Bitmap Files (*.bmp)|*.bmp|Png Files (*.png)|*.png|Jpg Files (*.jpg)|*.jpg|Tif Files (*.tif)|*.tif|Gif Files (*.gif)|*.gif");
                fdImages.FilterIndex = 1;
                // The dialog's result is not read; an empty FileName afterwards is how a cancel is
                // detected.
                fdImages.ShowDialog();
                if (fdImages.FileName != string.Empty)
                {
                    // The new image gets this form's type, after which the view is rebuilt from
                    // page 0 because the page count may have changed.
                    SysImage im = _ImageManager.SaveImage(fdImages.FileName);
                    usPages.Minimum = 0;
                    usPages.Maximum = _ImageManager.RetrievePageCount();
                    usPages.Value = 0;

                    if (_ImageType == ImageBusinessLogic.ImageTypes.NodeImage || _ImageType == ImageBusinessLogic.ImageTypes.DefaultImages)
                    {
                        ultraListView1.ViewSettingsIcons.ImageSize = BLShared.TreeNodeIconSize;
                        ultraListView1.ViewSettingsThumbnails.ImageSize = BLShared.TreeNodeIconSize;
                        ultraListView1.ViewSettingsTiles.ImageSize = BLShared.TreeNodeIconSize;
                    }

                    cmbView.Value = ((UltraListViewStyle)1).GetHashCode();

                    LoadImages();
                }
                // Clearing the name keeps a later cancelled dialog from re-saving this file, since
                // the emptiness check above would otherwise pass.
                fdImages.FileName = string.Empty;
                // Set whether or not a file was chosen.
                _CurrentStatus = BLShared.UIStatus.Completted;
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmImages", "Upload()");
            }
        }

        private void cmdUploadNew_Click(object sender, EventArgs e)
        {
            try
            {
                Upload();
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmImages", "cmdUploadNew_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Does nothing until an item has been activated. The business layer shows the warnings and
        /// the confirmation. On success the row is removed only if it is on the page now shown, and
        /// the selection is cleared. The status is marked completed whenever a selection existed,
        /// even if the delete was refused.
        /// </summary>
        private void Delete()
        {
            try
            {
                if (_SelectedImageID != null)
                {
                    if (_ImageManager.DeleteImage(Convert.ToInt32(_SelectedImageID)))
                    {
                        if (ultraListView1.Items.Exists(_SelectedImageID.ToString()))
                        {
                            int Index = ultraListView1.Items[_SelectedImageID.ToString()].Index;
                            ultraListView1.Items.RemoveAt(Index);
                        }
                        _SelectedImageID = null;
                    }
                    _CurrentStatus = BLShared.UIStatus.Completted;
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmImages", "Delete()");
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Delete();
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmImages", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Closes the form only when an item has been activated, leaving SelectedImageID and
        /// CurrentStatus for the caller to read.
        /// </summary>
        private void SelectImage()
        {
            try
            {
                if (_SelectedImageID != null)
                {
                    _CurrentStatus = BLShared.UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmImages", "Select()");
            }
        }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            try
            {
                SelectImage();
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmImages", "cmdSelect_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form receives these keys before the focused control. Escape
        /// closes without changing the status, Enter runs the current mode's main action, and
        /// Ctrl+F starts an upload in either mode, even though the upload button is hidden in
        /// select mode.
        /// </summary>
        private void frmImages_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (_Mode == ImageBusinessLogic.ControlMode.SelectImage)
                    {
                        SelectImage();
                    }
                    else if (_Mode == ImageBusinessLogic.ControlMode.ManageImage)
                    {
                        Delete();
                    }
                }
                else if (e.Control && e.KeyCode == Keys.F)
                {
                    Upload();
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmImages", "frmImages_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        private void cmbView_ValueChanged(object sender, EventArgs e)
        {
            // The combo value holds the style's integer, as added in frmImages_Load; it is
            // converted through a string and cast back to the enum.
            ultraListView1.View = (UltraListViewStyle)Convert.ToInt32(cmbView.Value.ToString());
        }

        private void ultraListView1_ItemActivated(object sender, ItemActivatedEventArgs e)
        {
            // Activation, not plain selection, is what sets the ID used by select and delete.
            if (e.Item != null)
                _SelectedImageID = Convert.ToInt32(e.Item.Key);
        }

        private void utPages_MouseUp(object sender, MouseEventArgs e)
        {
            // The mouse and key handlers both reload only when the scrollbar has moved to a page
            // other than the one already shown.
            if (currentPage != usPages.Value)
                LoadImages();
        }

        private void utPages_KeyUp(object sender, KeyEventArgs e)
        {
            if (currentPage != usPages.Value)
                LoadImages();
        }

        private void frmImages_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form closes, including Escape and the window's close button.
            _ImageManager.ClearBrowserList();
        }

        #endregion


    }
}
