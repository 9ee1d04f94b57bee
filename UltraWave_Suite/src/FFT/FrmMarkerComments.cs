/*
 * Edits one marker comment in a dialog. The caller sets Comment before showing the form, Load
 * copies that text into the box and resets CommentAdded, and OK or Return stores the trimmed text
 * and sets CommentAdded before closing. Escape closes without touching either field, so the caller
 * reads CommentAdded to tell a kept edit from a cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Exceptions;

namespace UltraWave_Suite.FFT
{
	public class frmMarkerComments : System.Windows.Forms.Form
    {
        #region Public Member Variables
        /// <summary>
        /// Read by the caller after the form has closed; only AddComment sets it true.
        /// </summary>
        public bool CommentAdded;
        public string Comment = string.Empty; 
        #endregion

        #region Constructors
        public frmMarkerComments()
        {
            InitializeComponent();
        } 
        #endregion

        #region Private Methods
        private void AddComment()
        {
            CommentAdded = true;
            // Trimmed, so text made only of spaces is saved as an empty string yet still counts as
            // added.
            Comment = this.txtComment.Text.Trim();
            this.Close(); 
        }
        #endregion

        #region Event Handlers
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            AddComment();
        }

        private void frmMarkerComments_Load(object sender, System.EventArgs e)
        {
            // Reset on each Load so that a reused form does not report an earlier confirmation.
            CommentAdded = false;
            this.txtComment.Text = Comment;
        }

        private void frmMarkerComments_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so the form sees Escape and Return before the text box does.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    AddComment();
                }
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmMarkerComments", "frmMarkerComments_KeyDown(object sender, KeyEventArgs e)");
            }
        } 
        #endregion

        #region Clean up any resources being used
        protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOk;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMarkerComments));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtComment);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // frmMarkerComments
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMarkerComments";
            this.Load += new System.EventHandler(this.frmMarkerComments_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMarkerComments_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
