namespace UltraWave_Suite.SystemImage
{
    partial class frmImages
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImages));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 0");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 1");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 2");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.pImages = new System.Windows.Forms.Panel();
            this.cmdSelect = new Infragistics.Win.Misc.UltraButton();
            this.cmdUploadNew = new Infragistics.Win.Misc.UltraButton();
            this.cmdDelete = new Infragistics.Win.Misc.UltraButton();
            this.fdImages = new System.Windows.Forms.OpenFileDialog();
            this.ultraListView1 = new Infragistics.Win.UltraWinListView.UltraListView();
            this.cmbView = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.usPages = new Infragistics.Win.UltraWinScrollBar.UltraScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usPages)).BeginInit();
            this.SuspendLayout();
            // 
            // pImages
            // 
            resources.ApplyResources(this.pImages, "pImages");
            this.pImages.BackColor = System.Drawing.SystemColors.Window;
            this.pImages.ForeColor = System.Drawing.SystemColors.Window;
            this.pImages.Name = "pImages";
            // 
            // cmdSelect
            // 
            resources.ApplyResources(this.cmdSelect, "cmdSelect");
            this.cmdSelect.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // cmdUploadNew
            // 
            resources.ApplyResources(this.cmdUploadNew, "cmdUploadNew");
            this.cmdUploadNew.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            this.cmdUploadNew.Name = "cmdUploadNew";
            this.cmdUploadNew.Click += new System.EventHandler(this.cmdUploadNew_Click);
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // ultraListView1
            // 
            resources.ApplyResources(this.ultraListView1, "ultraListView1");
            this.ultraListView1.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ultraListView1.ItemSettings.HotTracking = true;
            this.ultraListView1.ItemSettings.SelectionType = (Infragistics.Win.UltraWinListView.SelectionType)2;
            this.ultraListView1.MainColumn.Text = resources.GetString("ultraListView1.MainColumn.Text");
            this.ultraListView1.MainColumn.VisiblePositionInDetailsView = 0;
            this.ultraListView1.MainColumn.Width = 300;
            this.ultraListView1.Name = "ultraListView1";
            this.ultraListView1.ScrollBarLook.ViewStyle = (Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle)4;
            ultraListViewSubItemColumn1.Key = "SubItemColumn 0";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.VisiblePositionInDetailsView = 2;
            resources.ApplyResources(appearance1, "appearance1");
            ultraListViewSubItemColumn2.HeaderAppearance = appearance1;
            ultraListViewSubItemColumn2.Key = "SubItemColumn 1";
            resources.ApplyResources(appearance2, "appearance2");
            ultraListViewSubItemColumn2.SubItemAppearance = appearance2;
            resources.ApplyResources(ultraListViewSubItemColumn2, "ultraListViewSubItemColumn2");
            ultraListViewSubItemColumn2.VisiblePositionInDetailsView = 3;
            ultraListViewSubItemColumn2.Width = 150;
            resources.ApplyResources(appearance3, "appearance3");
            ultraListViewSubItemColumn3.HeaderAppearance = appearance3;
            ultraListViewSubItemColumn3.Key = "SubItemColumn 2";
            resources.ApplyResources(appearance4, "appearance4");
            ultraListViewSubItemColumn3.SubItemAppearance = appearance4;
            resources.ApplyResources(ultraListViewSubItemColumn3, "ultraListViewSubItemColumn3");
            ultraListViewSubItemColumn3.VisiblePositionInDetailsView = 1;
            this.ultraListView1.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn3});
            this.ultraListView1.ViewSettingsDetails.AllowColumnSizing = false;
            this.ultraListView1.ViewSettingsDetails.AutoFitColumns = (Infragistics.Win.UltraWinListView.AutoFitColumns)2;
            this.ultraListView1.ItemActivated += new Infragistics.Win.UltraWinListView.ItemActivatedEventHandler(this.ultraListView1_ItemActivated);
            // 
            // cmbView
            // 
            resources.ApplyResources(this.cmbView, "cmbView");
            this.cmbView.BorderStyle = (Infragistics.Win.UIElementBorderStyle)15;
            this.cmbView.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            this.cmbView.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            this.cmbView.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            this.cmbView.Name = "cmbView";
            this.cmbView.ValueChanged += new System.EventHandler(this.cmbView_ValueChanged);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // usPages
            // 
            resources.ApplyResources(this.usPages, "usPages");
            this.usPages.Name = "usPages";
            this.usPages.NonAutoSize = new System.Drawing.Size(80, 17);
            this.usPages.ScrollBarInfo.Enabled = true;
            this.usPages.ScrollBarInfo.LargeChange = 1;
            this.usPages.ScrollBarInfo.Maximum = 0;
            this.usPages.ScrollBarInfo.ScrollTipsEnabled = false;
            this.usPages.ScrollBarInfo.SetFocusOnClick = true;
            this.usPages.ScrollBarInfo.ViewStyle = (Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle)4;
            this.usPages.KeyUp += new System.Windows.Forms.KeyEventHandler(this.utPages_KeyUp);
            this.usPages.MouseUp += new System.Windows.Forms.MouseEventHandler(this.utPages_MouseUp);
            // 
            // frmImages
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.usPages);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.cmbView);
            this.Controls.Add(this.ultraListView1);
            this.Controls.Add(this.pImages);
            this.Controls.Add(this.cmdUploadNew);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdSelect);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImages";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImages_FormClosed);
            this.Load += new System.EventHandler(this.frmImages_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImages_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraListView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usPages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pImages;
        private Infragistics.Win.Misc.UltraButton cmdDelete;
        private Infragistics.Win.Misc.UltraButton cmdUploadNew;
        private Infragistics.Win.Misc.UltraButton cmdSelect;
        private System.Windows.Forms.OpenFileDialog fdImages;
        private Infragistics.Win.UltraWinListView.UltraListView ultraListView1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbView;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinScrollBar.UltraScrollBar usPages;
    }
}
