namespace UltraWave_Suite.BackupRestore
{
    partial class frmEntDatabase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntDatabase));
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Browse [Ctrl+F]", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.gbBackup = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmdBackBrowse = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtBackupFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdRestore = new Infragistics.Win.Misc.UltraButton();
            this.cmdBackup = new Infragistics.Win.Misc.UltraButton();
            this.fdBackupFile = new System.Windows.Forms.SaveFileDialog();
            this.fdOpenBackup = new System.Windows.Forms.OpenFileDialog();
            this.uTooTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.cmdResBrowse = new Infragistics.Win.Misc.UltraButton();
            this.gbRestore = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtRestoreFilePath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lblMsg = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).BeginInit();
            this.gbBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupFilePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).BeginInit();
            this.gbRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreFilePath)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // gbBackup
            // 
            this.gbBackup.Controls.Add(this.cmdBackBrowse);
            this.gbBackup.Controls.Add(this.ultraLabel2);
            this.gbBackup.Controls.Add(this.txtBackupFilePath);
            resources.ApplyResources(this.gbBackup, "gbBackup");
            this.gbBackup.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gbBackup.Name = "gbBackup";
            // 
            // cmdBackBrowse
            // 
            this.cmdBackBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            resources.ApplyResources(this.cmdBackBrowse, "cmdBackBrowse");
            this.cmdBackBrowse.Name = "cmdBackBrowse";
            resources.ApplyResources(ultraToolTipInfo2, "ultraToolTipInfo2");
            this.uTooTip.SetUltraToolTip(this.cmdBackBrowse, ultraToolTipInfo2);
            this.cmdBackBrowse.Click += new System.EventHandler(this.cmdResBrowse_Click);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // txtBackupFilePath
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.txtBackupFilePath.Appearance = appearance1;
            this.txtBackupFilePath.BackColor = System.Drawing.Color.White;
            this.txtBackupFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtBackupFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            resources.ApplyResources(this.txtBackupFilePath, "txtBackupFilePath");
            this.txtBackupFilePath.Name = "txtBackupFilePath";
            this.txtBackupFilePath.ReadOnly = true;
            // 
            // cmdRestore
            // 
            resources.ApplyResources(this.cmdRestore, "cmdRestore");
            this.cmdRestore.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.cmdRestore.Name = "cmdRestore";
            this.cmdRestore.Click += new System.EventHandler(this.cmdRestore_Click);
            // 
            // cmdBackup
            // 
            resources.ApplyResources(this.cmdBackup, "cmdBackup");
            this.cmdBackup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.cmdBackup.Name = "cmdBackup";
            this.cmdBackup.Click += new System.EventHandler(this.cmdBackup_Click);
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
            appearance2.FontData.Name = resources.GetString("resource.Name");
            this.uTooTip.Appearance = appearance2;
            this.uTooTip.ContainingControl = this;
            appearance3.FontData.Name = resources.GetString("resource.Name1");
            this.uTooTip.ToolTipTitleAppearance = appearance3;
            // 
            // cmdResBrowse
            // 
            this.cmdResBrowse.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            resources.ApplyResources(this.cmdResBrowse, "cmdResBrowse");
            this.cmdResBrowse.Name = "cmdResBrowse";
            resources.ApplyResources(ultraToolTipInfo1, "ultraToolTipInfo1");
            this.uTooTip.SetUltraToolTip(this.cmdResBrowse, ultraToolTipInfo1);
            this.cmdResBrowse.Click += new System.EventHandler(this.cmdResBrowse_Click);
            // 
            // gbRestore
            // 
            this.gbRestore.Controls.Add(this.cmdResBrowse);
            this.gbRestore.Controls.Add(this.ultraLabel1);
            this.gbRestore.Controls.Add(this.txtRestoreFilePath);
            resources.ApplyResources(this.gbRestore, "gbRestore");
            this.gbRestore.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gbRestore.Name = "gbRestore";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtRestoreFilePath
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            this.txtRestoreFilePath.Appearance = appearance4;
            this.txtRestoreFilePath.BackColor = System.Drawing.Color.White;
            this.txtRestoreFilePath.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtRestoreFilePath.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Flat;
            resources.ApplyResources(this.txtRestoreFilePath, "txtRestoreFilePath");
            this.txtRestoreFilePath.Name = "txtRestoreFilePath";
            this.txtRestoreFilePath.ReadOnly = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lblMsg
            // 
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // frmEntDatabase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRestore);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.gbBackup);
            this.Controls.Add(this.cmdRestore);
            this.Controls.Add(this.cmdBackup);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEntDatabase";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEntDatabase_FormClosing);
            this.Load += new System.EventHandler(this.frmEntDatabase_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEntDatabase_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gbBackup)).EndInit();
            this.gbBackup.ResumeLayout(false);
            this.gbBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupFilePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRestore)).EndInit();
            this.gbRestore.ResumeLayout(false);
            this.gbRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRestoreFilePath)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraButton cmdClose;
        private Infragistics.Win.Misc.UltraGroupBox gbBackup;
        private Infragistics.Win.Misc.UltraButton cmdBackBrowse;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBackupFilePath;
        private Infragistics.Win.Misc.UltraButton cmdRestore;
        private Infragistics.Win.Misc.UltraButton cmdBackup;
        private System.Windows.Forms.SaveFileDialog fdBackupFile;
        private System.Windows.Forms.OpenFileDialog fdOpenBackup;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager uTooTip;
        private Infragistics.Win.Misc.UltraGroupBox gbRestore;
        private Infragistics.Win.Misc.UltraButton cmdResBrowse;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRestoreFilePath;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Infragistics.Win.Misc.UltraLabel lblMsg;

    }
}
