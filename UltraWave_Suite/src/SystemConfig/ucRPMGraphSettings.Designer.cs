namespace UltraWave_Suite.SystemConfig
{
    partial class ucRPMGraphSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRPMGraphSettings));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.unMainRPMValueY = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ucMainRPMValueY = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucRPMValueMinor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucRPMValueMajor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucShowRPMValue = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ucpRPMValueColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ultraLabel50 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainRPMValueY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainRPMValueY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRPMValueMinor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRPMValueMajor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowRPMValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpRPMValueColor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.unMainRPMValueY);
            this.groupBox16.Controls.Add(this.ucMainRPMValueY);
            this.groupBox16.Controls.Add(this.ucRPMValueMinor);
            this.groupBox16.Controls.Add(this.ucRPMValueMajor);
            this.groupBox16.Controls.Add(this.ucShowRPMValue);
            this.groupBox16.Controls.Add(this.ucpRPMValueColor);
            this.groupBox16.Controls.Add(this.ultraLabel50);
            this.groupBox16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // unMainRPMValueY
            // 
            resources.ApplyResources(this.unMainRPMValueY, "unMainRPMValueY");
            this.unMainRPMValueY.MinValue = 0;
            this.unMainRPMValueY.Name = "unMainRPMValueY";
            this.unMainRPMValueY.PromptChar = ' ';
            // 
            // ucMainRPMValueY
            // 
            this.ucMainRPMValueY.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucMainRPMValueY, "ucMainRPMValueY");
            this.ucMainRPMValueY.Name = "ucMainRPMValueY";
            // 
            // ucRPMValueMinor
            // 
            this.ucRPMValueMinor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucRPMValueMinor, "ucRPMValueMinor");
            this.ucRPMValueMinor.Name = "ucRPMValueMinor";
            // 
            // ucRPMValueMajor
            // 
            this.ucRPMValueMajor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucRPMValueMajor, "ucRPMValueMajor");
            this.ucRPMValueMajor.Name = "ucRPMValueMajor";
            // 
            // ucShowRPMValue
            // 
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.ucShowRPMValue.Appearance = appearance1;
            this.ucShowRPMValue.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.ucShowRPMValue, "ucShowRPMValue");
            this.ucShowRPMValue.Name = "ucShowRPMValue";
            // 
            // ucpRPMValueColor
            // 
            this.ucpRPMValueColor.DefaultColor = System.Drawing.Color.Black;
            this.ucpRPMValueColor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.StandardAppearanceOptions;
            resources.ApplyResources(this.ucpRPMValueColor, "ucpRPMValueColor");
            this.ucpRPMValueColor.Name = "ucpRPMValueColor";
            // 
            // ultraLabel50
            // 
            resources.ApplyResources(this.ultraLabel50, "ultraLabel50");
            this.ultraLabel50.Name = "ultraLabel50";
            // 
            // ucRPMGraphSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox16);
            this.Name = "ucRPMGraphSettings";
            this.Load += new System.EventHandler(this.ucRPMGraphSettings_Load);
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unMainRPMValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucMainRPMValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRPMValueMinor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRPMValueMajor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucShowRPMValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpRPMValueColor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox16;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor unMainRPMValueY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucMainRPMValueY;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucRPMValueMinor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucRPMValueMajor;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ucShowRPMValue;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpRPMValueColor;
        private Infragistics.Win.Misc.UltraLabel ultraLabel50;

    }
}
