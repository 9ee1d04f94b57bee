namespace UltraWave_Suite.BackupRestore
{
    partial class frmTreeStructure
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTreeStructure));
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DatabaseList", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseName");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            this.gbBackup = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmdBrowse = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmbDatabase = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdBackup = new Infragistics.Win.Misc.UltraButton();
            this.fdBackupFile = new System.Windows.Forms.SaveFileDialog();
            this.gbRestore = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmdResBrowse = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtResFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdRestore = new Infragistics.Win.Misc.UltraButton();
            this.fdOpenBackup = new System.Windows.Forms.OpenFileDialog();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.cmdDemoData = new Infragistics.Win.Misc.UltraButton();
            this.uTooTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).BeginInit();
            this.gbBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).BeginInit();
            this.gbRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResFilePath)).BeginInit();
            this.SuspendLayout();
            // 
            // gbBackup
            // 
            this.gbBackup.Controls.Add(this.cmdBrowse);
            this.gbBackup.Controls.Add(this.ultraLabel1);
            this.gbBackup.Controls.Add(this.txtFilePath);
            this.gbBackup.Controls.Add(this.cmbDatabase);
            this.gbBackup.Controls.Add(this.ultraLabel6);
            resources.ApplyResources(this.gbBackup, "gbBackup");
            this.gbBackup.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.gbBackup.Name = "gbBackup";
            this.gbBackup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdBrowse, "cmdBrowse");
            this.cmdBrowse.Name = "cmdBrowse";
            resources.ApplyResources(ultraToolTipInfo2, "ultraToolTipInfo2");
            this.uTooTip.SetUltraToolTip(this.cmdBrowse, ultraToolTipInfo2);
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtFilePath
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.txtFilePath.Appearance = appearance1;
            this.txtFilePath.BackColor = System.Drawing.Color.White;
            this.txtFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            // 
            // cmbDatabase
            // 
            this.cmbDatabase.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbDatabase.DisplayLayout.Appearance = appearance2;
            this.cmbDatabase.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 193;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.cmbDatabase.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.cmbDatabase.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.cmbDatabase.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbDatabase.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.cmbDatabase.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbDatabase.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            this.cmbDatabase.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbDatabase.DisplayLayout.MaxRowScrollRegions = 1;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbDatabase.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbDatabase.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbDatabase.DisplayLayout.Override.CellAppearance = appearance9;
            this.cmbDatabase.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbDatabase.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            resources.ApplyResources(appearance14, "appearance14");
            this.cmbDatabase.DisplayLayout.Override.HeaderAppearance = appearance14;
            this.cmbDatabase.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbDatabase.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.cmbDatabase.DisplayLayout.Override.RowAppearance = appearance11;
            this.cmbDatabase.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbDatabase.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.cmbDatabase.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbDatabase.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbDatabase.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbDatabase.DisplayMember = "DatabaseName";
            this.cmbDatabase.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbDatabase.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbDatabase, "cmbDatabase");
            this.cmbDatabase.Name = "cmbDatabase";
            this.cmbDatabase.ValueMember = "DatabaseID";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // cmdBackup
            // 
            resources.ApplyResources(this.cmdBackup, "cmdBackup");
            this.cmdBackup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdBackup.Name = "cmdBackup";
            this.cmdBackup.Click += new System.EventHandler(this.cmdBackup_Click);
            // 
            // fdBackupFile
            // 
            this.fdBackupFile.DefaultExt = "xml";
            // 
            // gbRestore
            // 
            this.gbRestore.Controls.Add(this.cmdResBrowse);
            this.gbRestore.Controls.Add(this.ultraLabel2);
            this.gbRestore.Controls.Add(this.txtResFilePath);
            resources.ApplyResources(this.gbRestore, "gbRestore");
            this.gbRestore.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.gbRestore.Name = "gbRestore";
            this.gbRestore.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // cmdResBrowse
            // 
            this.cmdResBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdResBrowse, "cmdResBrowse");
            this.cmdResBrowse.Name = "cmdResBrowse";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.uTooTip.SetUltraToolTip(this.cmdResBrowse, ultraToolTipInfo1);
            this.cmdResBrowse.Click += new System.EventHandler(this.cmdResBrowse_Click);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // txtResFilePath
            // 
            appearance13.BackColor = System.Drawing.Color.White;
            this.txtResFilePath.Appearance = appearance13;
            this.txtResFilePath.BackColor = System.Drawing.Color.White;
            this.txtResFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtResFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtResFilePath, "txtResFilePath");
            this.txtResFilePath.Name = "txtResFilePath";
            this.txtResFilePath.ReadOnly = true;
            // 
            // cmdRestore
            // 
            resources.ApplyResources(this.cmdRestore, "cmdRestore");
            this.cmdRestore.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdRestore.Name = "cmdRestore";
            this.cmdRestore.Click += new System.EventHandler(this.cmdRestore_Click);
            // 
            // fdOpenBackup
            // 
            this.fdOpenBackup.DefaultExt = "xml";
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdDemoData
            // 
            resources.ApplyResources(this.cmdDemoData, "cmdDemoData");
            this.cmdDemoData.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmdDemoData.Name = "cmdDemoData";
            this.cmdDemoData.Click += new System.EventHandler(this.cmdDemoData_Click);
            // 
            // uTooTip
            // 
            appearance15.FontData.Name = resources.GetString("resource.Name");
            this.uTooTip.Appearance = appearance15;
            this.uTooTip.ContainingControl = this;
            appearance16.FontData.Name = resources.GetString("resource.Name1");
            this.uTooTip.ToolTipTitleAppearance = appearance16;
            // 
            // frmTreeStructure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdDemoData);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.gbRestore);
            this.Controls.Add(this.gbBackup);
            this.Controls.Add(this.cmdRestore);
            this.Controls.Add(this.cmdBackup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTreeStructure";
            this.Load += new System.EventHandler(this.frmTreeStructure_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTreeStructure_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).EndInit();
            this.gbBackup.ResumeLayout(false);
            this.gbBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).EndInit();
            this.gbRestore.ResumeLayout(false);
            this.gbRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResFilePath)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox gbBackup;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDatabase;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFilePath;
        private Infragistics.Win.Misc.UltraButton cmdBackup;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton cmdBrowse;
        private System.Windows.Forms.SaveFileDialog fdBackupFile;
        private Infragistics.Win.Misc.UltraGroupBox gbRestore;
        private Infragistics.Win.Misc.UltraButton cmdResBrowse;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtResFilePath;
        private Infragistics.Win.Misc.UltraButton cmdRestore;
        private System.Windows.Forms.OpenFileDialog fdOpenBackup;
        private Infragistics.Win.Misc.UltraButton cmdClose;
        private Infragistics.Win.Misc.UltraButton cmdDemoData;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uTooTip;
    }
}
