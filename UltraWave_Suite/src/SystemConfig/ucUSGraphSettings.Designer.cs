namespace UltraWave_Suite.SystemConfig
{
    partial class ucUSGraphSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUSGraphSettings));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.unUSPeakY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucUSPeakY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSPeakMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSPeakMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowUSPeak = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpUSPeakColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel26 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.unUSCrestY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucUSCrestY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSCrestMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSCrestMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowUSCrest = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpUSCrestColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.unUSMaxRMSY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucUSMaxRMSY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSMaxRMSMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSMaxRMSMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowUSMaxRMS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpUSMaxRMSColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.unUSRmsY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucUSRMSY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSRmsMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucUSRmsMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowUSRMS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpUSRMSColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSPeakY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSPeak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSPeakColor)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSCrestY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSCrestY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSCrestMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSCrestMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSCrest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSCrestColor)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSMaxRMSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSMaxRMSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSMaxRMSMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSMaxRMSMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSMaxRMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSMaxRMSColor)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSRmsY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSRMSY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSRmsMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSRmsMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSRMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSRMSColor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.unUSPeakY);
            this.groupBox8.Controls.Add(this.ucUSPeakY);
            this.groupBox8.Controls.Add(this.ucUSPeakMinor);
            this.groupBox8.Controls.Add(this.ucUSPeakMajor);
            this.groupBox8.Controls.Add(this.ucShowUSPeak);
            this.groupBox8.Controls.Add(this.ucpUSPeakColor);
            this.groupBox8.Controls.Add(this.ultraLabel26);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // unUSPeakY
            // 
            resources.ApplyResources(this.unUSPeakY, "unUSPeakY");
            this.unUSPeakY.MinValue = 0;
            this.unUSPeakY.Name = "unUSPeakY";
            this.unUSPeakY.PromptChar = ' ';
            // 
            // ucUSPeakY
            // 
            this.ucUSPeakY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSPeakY, "ucUSPeakY");
            this.ucUSPeakY.Name = "ucUSPeakY";
            // 
            // ucUSPeakMinor
            // 
            this.ucUSPeakMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSPeakMinor, "ucUSPeakMinor");
            this.ucUSPeakMinor.Name = "ucUSPeakMinor";
            // 
            // ucUSPeakMajor
            // 
            this.ucUSPeakMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSPeakMajor, "ucUSPeakMajor");
            this.ucUSPeakMajor.Name = "ucUSPeakMajor";
            // 
            // ucShowUSPeak
            // 
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.ucShowUSPeak.Appearance = appearance1;
            this.ucShowUSPeak.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSPeak, "ucShowUSPeak");
            this.ucShowUSPeak.Name = "ucShowUSPeak";
            // 
            // ucpUSPeakColor
            // 
            this.ucpUSPeakColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSPeakColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSPeakColor, "ucpUSPeakColor");
            this.ucpUSPeakColor.Name = "ucpUSPeakColor";
            // 
            // ultraLabel26
            // 
            resources.ApplyResources(this.ultraLabel26, "ultraLabel26");
            this.ultraLabel26.Name = "ultraLabel26";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.unUSCrestY);
            this.groupBox3.Controls.Add(this.ucUSCrestY);
            this.groupBox3.Controls.Add(this.ucUSCrestMinor);
            this.groupBox3.Controls.Add(this.ucUSCrestMajor);
            this.groupBox3.Controls.Add(this.ucShowUSCrest);
            this.groupBox3.Controls.Add(this.ucpUSCrestColor);
            this.groupBox3.Controls.Add(this.ultraLabel9);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // unUSCrestY
            // 
            resources.ApplyResources(this.unUSCrestY, "unUSCrestY");
            this.unUSCrestY.MinValue = 0;
            this.unUSCrestY.Name = "unUSCrestY";
            this.unUSCrestY.PromptChar = ' ';
            // 
            // ucUSCrestY
            // 
            this.ucUSCrestY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSCrestY, "ucUSCrestY");
            this.ucUSCrestY.Name = "ucUSCrestY";
            // 
            // ucUSCrestMinor
            // 
            this.ucUSCrestMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSCrestMinor, "ucUSCrestMinor");
            this.ucUSCrestMinor.Name = "ucUSCrestMinor";
            // 
            // ucUSCrestMajor
            // 
            this.ucUSCrestMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSCrestMajor, "ucUSCrestMajor");
            this.ucUSCrestMajor.Name = "ucUSCrestMajor";
            // 
            // ucShowUSCrest
            // 
            appearance2.FontData.BoldAsString = resources.GetString("resource.BoldAsString1");
            this.ucShowUSCrest.Appearance = appearance2;
            this.ucShowUSCrest.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSCrest, "ucShowUSCrest");
            this.ucShowUSCrest.Name = "ucShowUSCrest";
            // 
            // ucpUSCrestColor
            // 
            this.ucpUSCrestColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSCrestColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSCrestColor, "ucpUSCrestColor");
            this.ucpUSCrestColor.Name = "ucpUSCrestColor";
            // 
            // ultraLabel9
            // 
            resources.ApplyResources(this.ultraLabel9, "ultraLabel9");
            this.ultraLabel9.Name = "ultraLabel9";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.unUSMaxRMSY);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSY);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSMinor);
            this.groupBox2.Controls.Add(this.ucUSMaxRMSMajor);
            this.groupBox2.Controls.Add(this.ucShowUSMaxRMS);
            this.groupBox2.Controls.Add(this.ucpUSMaxRMSColor);
            this.groupBox2.Controls.Add(this.ultraLabel6);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // unUSMaxRMSY
            // 
            resources.ApplyResources(this.unUSMaxRMSY, "unUSMaxRMSY");
            this.unUSMaxRMSY.MinValue = 0;
            this.unUSMaxRMSY.Name = "unUSMaxRMSY";
            this.unUSMaxRMSY.PromptChar = ' ';
            // 
            // ucUSMaxRMSY
            // 
            this.ucUSMaxRMSY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSMaxRMSY, "ucUSMaxRMSY");
            this.ucUSMaxRMSY.Name = "ucUSMaxRMSY";
            // 
            // ucUSMaxRMSMinor
            // 
            this.ucUSMaxRMSMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSMaxRMSMinor, "ucUSMaxRMSMinor");
            this.ucUSMaxRMSMinor.Name = "ucUSMaxRMSMinor";
            // 
            // ucUSMaxRMSMajor
            // 
            this.ucUSMaxRMSMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSMaxRMSMajor, "ucUSMaxRMSMajor");
            this.ucUSMaxRMSMajor.Name = "ucUSMaxRMSMajor";
            // 
            // ucShowUSMaxRMS
            // 
            appearance3.FontData.BoldAsString = resources.GetString("resource.BoldAsString2");
            this.ucShowUSMaxRMS.Appearance = appearance3;
            this.ucShowUSMaxRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSMaxRMS, "ucShowUSMaxRMS");
            this.ucShowUSMaxRMS.Name = "ucShowUSMaxRMS";
            // 
            // ucpUSMaxRMSColor
            // 
            this.ucpUSMaxRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSMaxRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSMaxRMSColor, "ucpUSMaxRMSColor");
            this.ucpUSMaxRMSColor.Name = "ucpUSMaxRMSColor";
            // 
            // ultraLabel6
            // 
            resources.ApplyResources(this.ultraLabel6, "ultraLabel6");
            this.ultraLabel6.Name = "ultraLabel6";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.unUSRmsY);
            this.groupBox4.Controls.Add(this.ucUSRMSY);
            this.groupBox4.Controls.Add(this.ucUSRmsMinor);
            this.groupBox4.Controls.Add(this.ucUSRmsMajor);
            this.groupBox4.Controls.Add(this.ucShowUSRMS);
            this.groupBox4.Controls.Add(this.ucpUSRMSColor);
            this.groupBox4.Controls.Add(this.ultraLabel12);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // unUSRmsY
            // 
            resources.ApplyResources(this.unUSRmsY, "unUSRmsY");
            this.unUSRmsY.MinValue = 0;
            this.unUSRmsY.Name = "unUSRmsY";
            this.unUSRmsY.PromptChar = ' ';
            // 
            // ucUSRMSY
            // 
            resources.ApplyResources(this.ucUSRMSY, "ucUSRMSY");
            this.ucUSRMSY.Name = "ucUSRMSY";
            // 
            // ucUSRmsMinor
            // 
            this.ucUSRmsMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSRmsMinor, "ucUSRmsMinor");
            this.ucUSRmsMinor.Name = "ucUSRmsMinor";
            // 
            // ucUSRmsMajor
            // 
            this.ucUSRmsMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucUSRmsMajor, "ucUSRmsMajor");
            this.ucUSRmsMajor.Name = "ucUSRmsMajor";
            // 
            // ucShowUSRMS
            // 
            appearance4.FontData.BoldAsString = resources.GetString("resource.BoldAsString3");
            this.ucShowUSRMS.Appearance = appearance4;
            this.ucShowUSRMS.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            resources.ApplyResources(this.ucShowUSRMS, "ucShowUSRMS");
            this.ucShowUSRMS.Name = "ucShowUSRMS";
            // 
            // ucpUSRMSColor
            // 
            this.ucpUSRMSColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpUSRMSColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ucpUSRMSColor, "ucpUSRMSColor");
            this.ucpUSRMSColor.Name = "ucpUSRMSColor";
            // 
            // ultraLabel12
            // 
            resources.ApplyResources(this.ultraLabel12, "ultraLabel12");
            this.ultraLabel12.Name = "ultraLabel12";
            // 
            // ucUSGraphSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Name = "ucUSGraphSettings";
            this.Load += new System.EventHandler(this.ucUSGraphSettings_Load);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSPeakY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSPeakMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSPeak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSPeakColor)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSCrestY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSCrestY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSCrestMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSCrestMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSCrest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSCrestColor)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSMaxRMSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSMaxRMSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSMaxRMSMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSMaxRMSMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSMaxRMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSMaxRMSColor)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unUSRmsY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSRMSY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSRmsMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucUSRmsMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowUSRMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpUSRMSColor)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unUSPeakY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSPeakY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSPeakMinor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSPeakMajor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowUSPeak;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpUSPeakColor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel26;
        private System.Windows.Forms.GroupBox groupBox3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unUSCrestY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSCrestY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSCrestMinor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSCrestMajor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowUSCrest;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpUSCrestColor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unUSMaxRMSY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSMaxRMSY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSMaxRMSMinor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSMaxRMSMajor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowUSMaxRMS;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpUSMaxRMSColor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private System.Windows.Forms.GroupBox groupBox4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unUSRmsY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSRMSY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSRmsMinor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucUSRmsMajor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowUSRMS;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpUSRMSColor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
    }
}
