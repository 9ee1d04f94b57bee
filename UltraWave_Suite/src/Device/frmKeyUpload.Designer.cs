namespace UltraWave_Suite.Device
{
    partial class frmKeyUpload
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKeyUpload));
            this.btn_Custom = new System.Windows.Forms.RadioButton();
            this.btn_USB = new System.Windows.Forms.RadioButton();
            this.lbl_progress = new System.Windows.Forms.Label();
            this.txt_UploadIP = new System.Windows.Forms.TextBox();
            this.Close_btn = new System.Windows.Forms.Button();
            this.btn_UploadKey = new System.Windows.Forms.Button();
            this.garraLia2xxDriverCheckPanel1 = new ZalnoVio.UIControls.GARRALIA2xxDriverCheckPanel();
            this.SuspendLayout();
            // 
            // btn_Custom
            // 
            this.btn_Custom.AutoSize = true;
            this.btn_Custom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Custom.Location = new System.Drawing.Point(26, 76);
            this.btn_Custom.Name = "btn_Custom";
            this.btn_Custom.Size = new System.Drawing.Size(60, 17);
            this.btn_Custom.TabIndex = 15;
            this.btn_Custom.Text = "Custom";
            this.btn_Custom.UseVisualStyleBackColor = true;
            // 
            // btn_USB
            // 
            this.btn_USB.AutoSize = true;
            this.btn_USB.Checked = true;
            this.btn_USB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_USB.Location = new System.Drawing.Point(26, 55);
            this.btn_USB.Name = "btn_USB";
            this.btn_USB.Size = new System.Drawing.Size(47, 17);
            this.btn_USB.TabIndex = 14;
            this.btn_USB.TabStop = true;
            this.btn_USB.Text = "USB";
            this.btn_USB.UseVisualStyleBackColor = true;
            // 
            // lbl_progress
            // 
            this.lbl_progress.AutoSize = true;
            this.lbl_progress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbl_progress.Location = new System.Drawing.Point(14, 93);
            this.lbl_progress.Name = "lbl_progress";
            this.lbl_progress.Size = new System.Drawing.Size(0, 13);
            this.lbl_progress.TabIndex = 13;
            // 
            // txt_UploadIP
            // 
            this.txt_UploadIP.Location = new System.Drawing.Point(93, 75);
            this.txt_UploadIP.Name = "txt_UploadIP";
            this.txt_UploadIP.Size = new System.Drawing.Size(95, 20);
            this.txt_UploadIP.TabIndex = 9;
            this.txt_UploadIP.Text = "192.168.210.1";
            // 
            // Close_btn
            // 
            this.Close_btn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Close_btn.Location = new System.Drawing.Point(274, 78);
            this.Close_btn.Name = "Close_btn";
            this.Close_btn.Size = new System.Drawing.Size(88, 22);
            this.Close_btn.TabIndex = 11;
            this.Close_btn.Text = "Close";
            this.Close_btn.UseVisualStyleBackColor = true;
            this.Close_btn.Click += new System.EventHandler(this.Close_btn_Click);
            // 
            // btn_UploadKey
            // 
            this.btn_UploadKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_UploadKey.Location = new System.Drawing.Point(274, 50);
            this.btn_UploadKey.Name = "btn_UploadKey";
            this.btn_UploadKey.Size = new System.Drawing.Size(88, 22);
            this.btn_UploadKey.TabIndex = 10;
            this.btn_UploadKey.Text = "Upgrade";
            this.btn_UploadKey.UseVisualStyleBackColor = true;
            this.btn_UploadKey.Click += new System.EventHandler(this.btn_UploadKey_Click);
            // 
            // garraLia2xxDriverCheckPanel1
            // 
            this.garraLia2xxDriverCheckPanel1.AutoSize = true;
            this.garraLia2xxDriverCheckPanel1.BackColor = System.Drawing.Color.White;
            this.garraLia2xxDriverCheckPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.garraLia2xxDriverCheckPanel1.Location = new System.Drawing.Point(0, 0);
            this.garraLia2xxDriverCheckPanel1.Name = "garraLia2xxDriverCheckPanel1";
            this.garraLia2xxDriverCheckPanel1.Size = new System.Drawing.Size(425, 32);
            this.garraLia2xxDriverCheckPanel1.TabIndex = 16;
            // 
            // frmKeyUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 109);
            this.Controls.Add(this.garraLia2xxDriverCheckPanel1);
            this.Controls.Add(this.btn_Custom);
            this.Controls.Add(this.btn_USB);
            this.Controls.Add(this.lbl_progress);
            this.Controls.Add(this.txt_UploadIP);
            this.Controls.Add(this.Close_btn);
            this.Controls.Add(this.btn_UploadKey);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmKeyUpload";
            this.Text = "Key Upgrade";
            this.ResumeLayout(false);
            this.PerformLayout();
      }

        #endregion
        private System.Windows.Forms.RadioButton btn_Custom;
        private System.Windows.Forms.RadioButton btn_USB;
        private System.Windows.Forms.Label lbl_progress;
        private System.Windows.Forms.TextBox txt_UploadIP;
        private System.Windows.Forms.Button Close_btn;
        private System.Windows.Forms.Button btn_UploadKey;
        private ZalnoVio.UIControls.GARRALIA2xxDriverCheckPanel garraLia2xxDriverCheckPanel1;
    }
}
