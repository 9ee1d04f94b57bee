using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.BackupRestore
{
    partial class frmMeasurements
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UltraWave_Suite.BackupRestore.frmMeasurements));
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DatabaseList", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DatabaseName");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.gbRestore = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmdResBrowse = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtResFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdBackup = new Infragistics.Win.Misc.UltraButton();
            this.gbBackup = new Infragistics.Win.Misc.UltraGroupBox();
            this.toDateEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.fromDateEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.uchkSelectedCat = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.CloseFilterButton = new Infragistics.Win.Misc.UltraButton();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.lstOverlay = new System.Windows.Forms.ListView();
            this.cmdBrowse = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmbDatabase = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdRestore = new Infragistics.Win.Misc.UltraButton();
            this.fdBackupFile = new System.Windows.Forms.SaveFileDialog();
            this.fdOpenBackup = new System.Windows.Forms.OpenFileDialog();
            this.uTooTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).BeginInit();
            this.gbRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).BeginInit();
            this.gbBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkSelectedCat)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // gbRestore
            // 
            resources.ApplyResources(this.gbRestore, "gbRestore");
            this.gbRestore.Controls.Add(this.cmdResBrowse);
            this.gbRestore.Controls.Add(this.ultraLabel2);
            this.gbRestore.Controls.Add(this.txtResFilePath);
            this.gbRestore.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedRaised;
            this.gbRestore.Name = "gbRestore";
            this.gbRestore.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // cmdResBrowse
            // 
            this.cmdResBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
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
            appearance2.BackColor = System.Drawing.Color.White;
            this.txtResFilePath.Appearance = appearance2;
            this.txtResFilePath.BackColor = System.Drawing.Color.White;
            this.txtResFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedRaised;
            this.txtResFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.txtResFilePath, "txtResFilePath");
            this.txtResFilePath.Name = "txtResFilePath";
            this.txtResFilePath.ReadOnly = true;
            // 
            // cmdBackup
            // 
            resources.ApplyResources(this.cmdBackup, "cmdBackup");
            this.cmdBackup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdBackup.Name = "cmdBackup";
            this.cmdBackup.Click += new System.EventHandler(this.cmdBackup_Click);
            // 
            // gbBackup
            // 
            resources.ApplyResources(this.gbBackup, "gbBackup");
            this.gbBackup.Controls.Add(this.toDateEditor);
            this.gbBackup.Controls.Add(this.fromDateEditor);
            this.gbBackup.Controls.Add(this.ultraLabel4);
            this.gbBackup.Controls.Add(this.ultraLabel3);
            this.gbBackup.Controls.Add(this.uchkSelectedCat);
            this.gbBackup.Controls.Add(this.panel1);
            this.gbBackup.Controls.Add(this.cmdBrowse);
            this.gbBackup.Controls.Add(this.ultraLabel1);
            this.gbBackup.Controls.Add(this.txtFilePath);
            this.gbBackup.Controls.Add(this.cmbDatabase);
            this.gbBackup.Controls.Add(this.ultraLabel6);
            this.gbBackup.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedRaised;
            this.gbBackup.Name = "gbBackup";
            this.gbBackup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // toDateEditor
            // 
            resources.ApplyResources(this.toDateEditor, "toDateEditor");
            this.toDateEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.toDateEditor.MaskInput = "{date}";
            this.toDateEditor.Name = "toDateEditor";
            this.toDateEditor.Nullable = false;
            // 
            // fromDateEditor
            // 
            resources.ApplyResources(this.fromDateEditor, "fromDateEditor");
            this.fromDateEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.fromDateEditor.MaskInput = "{date}";
            this.fromDateEditor.Name = "fromDateEditor";
            this.fromDateEditor.Nullable = false;
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // uchkSelectedCat
            // 
            resources.ApplyResources(this.uchkSelectedCat, "uchkSelectedCat");
            this.uchkSelectedCat.Name = "uchkSelectedCat";
            this.uchkSelectedCat.CheckedChanged += new System.EventHandler(this.uchkSelectedCat_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panelFilter);
            this.panel1.Controls.Add(this.lstOverlay);
            this.panel1.Name = "panel1";
            // 
            // panelFilter
            // 
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Controls.Add(this.ultraPictureBox1);
            this.panelFilter.Controls.Add(this.CloseFilterButton);
            this.panelFilter.Controls.Add(this.textBoxFilter);
            this.panelFilter.Name = "panelFilter";
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.DefaultImage = global::UltraWave_Suite.Properties.Resources.GARRALIA_Filter_Icon3_32x32x32;
            resources.ApplyResources(this.ultraPictureBox1, "ultraPictureBox1");
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            // 
            // CloseFilterButton
            // 
            resources.ApplyResources(this.CloseFilterButton, "CloseFilterButton");
            appearance3.Image = global::UltraWave_Suite.Properties.Resources.cancel;
            this.CloseFilterButton.Appearance = appearance3;
            this.CloseFilterButton.Name = "CloseFilterButton";
            this.CloseFilterButton.Click += new System.EventHandler(this.CloseFilterButton_Click);
            // 
            // textBoxFilter
            // 
            resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // lstOverlay
            // 
            resources.ApplyResources(this.lstOverlay, "lstOverlay");
            this.lstOverlay.CheckBoxes = true;
            this.lstOverlay.FullRowSelect = true;
            this.lstOverlay.MultiSelect = false;
            this.lstOverlay.Name = "lstOverlay";
            this.lstOverlay.UseCompatibleStateImageBehavior = false;
            this.lstOverlay.View = System.Windows.Forms.View.List;
            // 
            // cmdBrowse
            // 
            resources.ApplyResources(this.cmdBrowse, "cmdBrowse");
            this.cmdBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtFilePath
            // 
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            appearance4.BackColor = System.Drawing.Color.White;
            this.txtFilePath.Appearance = appearance4;
            this.txtFilePath.BackColor = System.Drawing.Color.White;
            this.txtFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedRaised;
            this.txtFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            // 
            // cmbDatabase
            // 
            this.cmbDatabase.BorderStyle = Infragistics.Win.UIElementBorderStyle.RoundedRaised;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbDatabase.DisplayLayout.Appearance = appearance5;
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
            appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.GroupByBox.Appearance = appearance6;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbDatabase.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.cmbDatabase.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cmbDatabase.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.cmbDatabase.DisplayLayout.MaxColScrollRegions = 1;
            this.cmbDatabase.DisplayLayout.MaxRowScrollRegions = 1;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbDatabase.DisplayLayout.Override.ActiveCellAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.Highlight;
            appearance12.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbDatabase.DisplayLayout.Override.ActiveRowAppearance = appearance12;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.cmbDatabase.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.Override.CardAreaAppearance = appearance13;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.cmbDatabase.DisplayLayout.Override.CellAppearance = appearance14;
            this.cmbDatabase.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.cmbDatabase.DisplayLayout.Override.CellPadding = 0;
            appearance15.BackColor = System.Drawing.SystemColors.Control;
            appearance15.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance15.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance15.BorderColor = System.Drawing.SystemColors.Window;
            this.cmbDatabase.DisplayLayout.Override.GroupByRowAppearance = appearance15;
            resources.ApplyResources(appearance16, "appearance13");
            this.cmbDatabase.DisplayLayout.Override.HeaderAppearance = appearance16;
            this.cmbDatabase.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.cmbDatabase.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            this.cmbDatabase.DisplayLayout.Override.RowAppearance = appearance17;
            this.cmbDatabase.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbDatabase.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
            this.cmbDatabase.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.cmbDatabase.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.cmbDatabase.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.cmbDatabase.DisplayMember = "DatabaseName";
            this.cmbDatabase.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.cmbDatabase.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.cmbDatabase, "cmbDatabase");
            this.cmbDatabase.Name = "cmbDatabase";
            this.cmbDatabase.ValueMember = "DatabaseID";
            this.cmbDatabase.ValueChanged += new System.EventHandler(this.cmbDatabase_ValueChanged);
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // cmdRestore
            // 
            resources.ApplyResources(this.cmdRestore, "cmdRestore");
            this.cmdRestore.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdRestore.Name = "cmdRestore";
            this.cmdRestore.Click += new System.EventHandler(this.cmdRestore_Click);
            // 
            // fdBackupFile
            // 
            this.fdBackupFile.DefaultExt = "xml";
            // 
            // fdOpenBackup
            // 
            this.fdOpenBackup.DefaultExt = "xml";
            // 
            // uTooTip
            // 
            appearance19.FontData.Name = resources.GetString("resource.Name");
            this.uTooTip.Appearance = appearance19;
            this.uTooTip.ContainingControl = this;
            appearance21.FontData.Name = resources.GetString("resource.Name1");
            this.uTooTip.ToolTipTitleAppearance = appearance21;
            // 
            // frmMeasurements
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.gbRestore);
            this.Controls.Add(this.cmdBackup);
            this.Controls.Add(this.cmdRestore);
            this.Controls.Add(this.gbBackup);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMeasurements";
            this.Load += new System.EventHandler(this.frmMeasurements_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMeasurements_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).EndInit();
            this.gbRestore.ResumeLayout(false);
            this.gbRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).EndInit();
            this.gbBackup.ResumeLayout(false);
            this.gbBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uchkSelectedCat)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.BackupRestore.BackupRestoreStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private BacResBusinessLogic _BRManager = new BacResBusinessLogic();
        private BacResBusinessLogic.OperationModes _CurrentMode;
        private UltraButton cmdClose;
        private UltraGroupBox gbRestore;
        private UltraButton cmdResBrowse;
        private UltraLabel ultraLabel2;
        private UltraTextEditor txtResFilePath;
        private UltraButton cmdBackup;
        private UltraGroupBox gbBackup;
        private UltraButton cmdBrowse;
        private UltraLabel ultraLabel1;
        private UltraTextEditor txtFilePath;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbDatabase;
        private UltraLabel ultraLabel6;
        private UltraButton cmdRestore;
        private SaveFileDialog fdBackupFile;
        private OpenFileDialog fdOpenBackup;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uTooTip;
        private UltraWave_Suite.Base_Classes.BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// The current process status.
        /// </summary>
        public UltraWave_Suite.Base_Classes.BLShared.UIStatus GetCurrentStatus
        {
            get { return this._CurrentStatus; }
        }

        /// <summary>
        /// The current backup and restore operation statistics.
        /// </summary>
        public string GetStatistics
        {
            get
            {
                return this._BRManager.Statistics;
            }
        }
        private Panel panel1;
        private UltraWave_Suite.Node.NodeBusinessLogic _NodeManager = new UltraWave_Suite.Node.NodeBusinessLogic();
        private List<UltraWave_Suite.Node.MeasurementNode> _CategoryList = new List<UltraWave_Suite.Node.MeasurementNode>();
        private Panel panelFilter;
        private UltraButton CloseFilterButton;
        private TextBox textBoxFilter;
        private ListView lstOverlay;
        private UltraCheckEditor uchkSelectedCat;
        private UltraLabel ultraLabel3;
        private UltraLabel ultraLabel4;
        private UltraDateTimeEditor toDateEditor;
        private UltraDateTimeEditor fromDateEditor;
        private UltraPictureBox ultraPictureBox1;


    }
}
