namespace UltraWave_Suite.SystemConfig
{
    partial class ucXAxisGraphSettings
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucXAxisGraphSettings));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucXMinorGrid = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucXMajorGrid = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpXLineColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ucShowAlarm = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucXMinorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucXMajorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpXLineColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowAlarm)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucXMinorGrid);
            this.groupBox1.Controls.Add(this.ucXMajorGrid);
            this.groupBox1.Controls.Add(this.ucpXLineColor);
            this.groupBox1.Controls.Add(this.ultraLabel1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ucXMinorGrid
            // 
            this.ucXMinorGrid.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.ucXMinorGrid, "ucXMinorGrid");
            this.ucXMinorGrid.Name = "ucXMinorGrid";
            // 
            // ucXMajorGrid
            // 
            this.ucXMajorGrid.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.ucXMajorGrid, "ucXMajorGrid");
            this.ucXMajorGrid.Name = "ucXMajorGrid";
            // 
            // ucpXLineColor
            // 
            this.ucpXLineColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpXLineColor.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)7;
            resources.ApplyResources(this.ucpXLineColor, "ucpXLineColor");
            this.ucpXLineColor.Name = "ucpXLineColor";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ucShowAlarm
            // 
            this.ucShowAlarm.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
            resources.ApplyResources(this.ucShowAlarm, "ucShowAlarm");
            this.ucShowAlarm.Name = "ucShowAlarm";
            // 
            // ucXAxisGraphSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ucShowAlarm);
            this.Name = "ucXAxisGraphSettings";
            this.Load += new System.EventHandler(this.ucXAxisGraphSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucXMinorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucXMajorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpXLineColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowAlarm)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucXMinorGrid;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucXMajorGrid;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpXLineColor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowAlarm;
    }
}
