namespace ZalnoVio
{
    partial class DownloadDriversForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadDriversForm));
            this.btnCloseForm = new System.Windows.Forms.Button();
            this.linkUsbDriverDownload = new System.Windows.Forms.LinkLabel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCloseForm
            // 
            this.btnCloseForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnCloseForm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseForm.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btnCloseForm.ForeColor = System.Drawing.Color.White;
            this.btnCloseForm.Location = new System.Drawing.Point(417, 182);
            this.btnCloseForm.Name = "btnCloseForm";
            this.btnCloseForm.Size = new System.Drawing.Size(75, 32);
            this.btnCloseForm.TabIndex = 11;
            this.btnCloseForm.Text = "Close";
            this.btnCloseForm.UseVisualStyleBackColor = false;
            this.btnCloseForm.Click += new System.EventHandler(this.btnCloseForm_Click);
            // 
            // linkUsbDriverDownload
            // 
            this.linkUsbDriverDownload.AutoSize = true;
            this.linkUsbDriverDownload.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.linkUsbDriverDownload.Location = new System.Drawing.Point(12, 152);
            this.linkUsbDriverDownload.Name = "linkUsbDriverDownload";
            this.linkUsbDriverDownload.Size = new System.Drawing.Size(474, 17);
            this.linkUsbDriverDownload.TabIndex = 10;
            this.linkUsbDriverDownload.TabStop = true;
            this.linkUsbDriverDownload.Text = "https://files.vendor.example/pub/Software/UsbDriverInstaller/UsbDriverInstaller.exe";
            this.linkUsbDriverDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsbDriverDownload_LinkClicked);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(11, 13);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(436, 85);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "Unable to access the Windows/System32 repository to check if the \r\nnecessary drivers are present on your PC.\r\n\r\nIf the software does not detect any GARRALIA device, please install \r\nthe drivers manually.\r\n";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "USB driver : ";
            // 
            // DownloadDriversForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(499, 225);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCloseForm);
            this.Controls.Add(this.linkUsbDriverDownload);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DownloadDriversForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download USB Driver";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCloseForm;
        private System.Windows.Forms.LinkLabel linkUsbDriverDownload;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label3;
    }
}
