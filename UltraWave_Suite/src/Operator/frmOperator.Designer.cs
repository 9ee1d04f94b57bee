namespace UltraWave_Suite.Operator
{
    partial class frmOperator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOperator));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblselected = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdRemoveAll = new Infragistics.Win.Misc.UltraButton();
            this.cmdRemoveOne = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddAll = new Infragistics.Win.Misc.UltraButton();
            this.cmdAddOne = new Infragistics.Win.Misc.UltraButton();
            this.utSelected = new Infragistics.Win.UltraWinTree.UltraTree();
            this.utAvailable = new Infragistics.Win.UltraWinTree.UltraTree();
            this.chkOperatorActive = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.txtOperatorName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOperatorActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOperatorName)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.lblselected);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox1.Controls.Add(this.cmdRemoveAll);
            this.ultraGroupBox1.Controls.Add(this.cmdRemoveOne);
            this.ultraGroupBox1.Controls.Add(this.cmdAddAll);
            this.ultraGroupBox1.Controls.Add(this.cmdAddOne);
            this.ultraGroupBox1.Controls.Add(this.utSelected);
            this.ultraGroupBox1.Controls.Add(this.utAvailable);
            this.ultraGroupBox1.Controls.Add(this.chkOperatorActive);
            this.ultraGroupBox1.Controls.Add(this.txtOperatorName);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblselected
            // 
            resources.ApplyResources(this.lblselected, "lblselected");
            this.lblselected.Name = "lblselected";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // cmdRemoveAll
            // 
            this.cmdRemoveAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdRemoveAll, "cmdRemoveAll");
            this.cmdRemoveAll.Name = "cmdRemoveAll";
            this.cmdRemoveAll.Click += new System.EventHandler(this.cmdRemoveAll_Click);
            // 
            // cmdRemoveOne
            // 
            this.cmdRemoveOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdRemoveOne, "cmdRemoveOne");
            this.cmdRemoveOne.Name = "cmdRemoveOne";
            this.cmdRemoveOne.Click += new System.EventHandler(this.cmdRemoveOne_Click);
            // 
            // cmdAddAll
            // 
            this.cmdAddAll.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdAddAll, "cmdAddAll");
            this.cmdAddAll.Name = "cmdAddAll";
            this.cmdAddAll.Click += new System.EventHandler(this.cmdAddAll_Click);
            // 
            // cmdAddOne
            // 
            this.cmdAddOne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdAddOne, "cmdAddOne");
            this.cmdAddOne.Name = "cmdAddOne";
            this.cmdAddOne.Click += new System.EventHandler(this.cmdAddOne_Click);
            // 
            // utSelected
            // 
            this.utSelected.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utSelected.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utSelected, "utSelected");
            this.utSelected.Name = "utSelected";
            this.utSelected.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            // 
            // utAvailable
            // 
            this.utAvailable.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.utAvailable.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.utAvailable, "utAvailable");
            this.utAvailable.Name = "utAvailable";
            this.utAvailable.NodeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.None;
            // 
            // chkOperatorActive
            // 
            this.chkOperatorActive.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.chkOperatorActive.Checked = true;
            this.chkOperatorActive.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkOperatorActive, "chkOperatorActive");
            this.chkOperatorActive.Name = "chkOperatorActive";
            this.chkOperatorActive.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // txtOperatorName
            // 
            this.txtOperatorName.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtOperatorName.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtOperatorName, "txtOperatorName");
            this.txtOperatorName.MaxLength = 30;
            this.txtOperatorName.Name = "txtOperatorName";
            this.txtOperatorName.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmOperator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOperator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOperator_FormClosing);
            this.Load += new System.EventHandler(this.frmOperator_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOperator_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOperatorActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOperatorName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtOperatorName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkOperatorActive;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.UltraWinTree.UltraTree utSelected;
        private Infragistics.Win.UltraWinTree.UltraTree utAvailable;
        private Infragistics.Win.Misc.UltraButton cmdRemoveAll;
        private Infragistics.Win.Misc.UltraButton cmdRemoveOne;
        private Infragistics.Win.Misc.UltraButton cmdAddAll;
        private Infragistics.Win.Misc.UltraButton cmdAddOne;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel lblselected;
    }
}
