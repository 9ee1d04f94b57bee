namespace UltraWave_Suite.Node
{
    partial class frmCategoryIntervel
    {
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbIntervelType;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIntervel;
        private Infragistics.Win.Misc.UltraButton cmdSetIntervel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoryIntervel));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbIntervelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtIntervel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cmdSetIntervel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.cmbIntervelType);
            this.ultraGroupBox1.Controls.Add(this.txtIntervel);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbIntervelType
            // 
            this.cmbIntervelType.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbIntervelType.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmbIntervelType.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbIntervelType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbIntervelType, "cmbIntervelType");
            this.cmbIntervelType.Name = "cmbIntervelType";
            this.cmbIntervelType.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // txtIntervel
            // 
            this.txtIntervel.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtIntervel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtIntervel, "txtIntervel");
            this.txtIntervel.Name = "txtIntervel";
            this.txtIntervel.Nullable = true;
            this.txtIntervel.PromptChar = ' ';
            this.txtIntervel.Value = null;
            this.txtIntervel.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // cmdSetIntervel
            // 
            this.cmdSetIntervel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdSetIntervel, "cmdSetIntervel");
            this.cmdSetIntervel.Name = "cmdSetIntervel";
            this.cmdSetIntervel.Click += new System.EventHandler(this.cmdSetIntervel_Click);
            // 
            // frmCategoryIntervel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSetIntervel);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategoryIntervel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCategoryIntervel_FormClosing);
            this.Load += new System.EventHandler(this.frmCategoryIntervel_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCategoryIntervel_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
