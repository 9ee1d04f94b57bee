/*
 * The constructor sets the schema code on a new Schema, reads its text for the title and first
 * label line, and shows yes or no from SysConfigBusinessLogic.IsSchemaValid.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Information window of one data folder (database schema): its display name, its schema
    /// name and whether it holds a configuration, which marks a usable data folder.
    /// </summary>
    public class frmSchemaInfo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button cmdClose;

        public frmSchemaInfo(string SchemaName)
        {
            InitializeComponent();

            Schema CurrentSchema = new Schema();
            CurrentSchema.SchemaCode = SchemaName;
            SysConfigBusinessLogic SysConfigManager = new SysConfigBusinessLogic();

            this.Text = CurrentSchema.SchemaText;
            lblInfo.Text = string.Format("{0}\n{1}: {2}\n{3}: {4}", CurrentSchema.SchemaText, "Schema", CurrentSchema.SchemaCode,
                "Configuration", SysConfigManager.IsSchemaValid(SchemaName) ? "yes" : "no");
        }

        /// <summary>
        /// The single button is both AcceptButton and CancelButton, so Enter and Escape each close
        /// the dialog with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(320, 60);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdClose.Location = new System.Drawing.Point(257, 80);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.Text = "OK";
            // 
            // frmSchemaInfo
            // 
            this.AcceptButton = this.cmdClose;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(344, 115);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSchemaInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
