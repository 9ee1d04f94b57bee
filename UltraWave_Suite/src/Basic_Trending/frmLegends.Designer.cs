namespace UltraWave_Suite.Basic_Trending
{
    partial class frmLegends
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLegends));
            this.pLegends = new System.Windows.Forms.Panel();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdCopyClipboard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pLegends
            // 
            resources.ApplyResources(this.pLegends, "pLegends");
            this.pLegends.BackColor = System.Drawing.Color.White;
            this.pLegends.Name = "pLegends";
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdCopyClipboard
            // 
            resources.ApplyResources(this.cmdCopyClipboard, "cmdCopyClipboard");
            this.cmdCopyClipboard.Name = "cmdCopyClipboard";
            this.cmdCopyClipboard.UseVisualStyleBackColor = true;
            this.cmdCopyClipboard.Click += new System.EventHandler(this.cmdCopyClipboard_Click);
            // 
            // frmLegends
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdCopyClipboard);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.pLegends);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLegends";
            this.Load += new System.EventHandler(this.frmLegends_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLegends_KeyDown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pLegends;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdCopyClipboard;
    }
}
