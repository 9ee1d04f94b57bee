namespace UltraWave_Suite.Base_Forms
{
    partial class LicenceForm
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
            this.lblHardwareCode = new System.Windows.Forms.Label();
            this.txtHardwareCode = new System.Windows.Forms.TextBox();
            this.lblSerialNr = new System.Windows.Forms.Label();
            this.txtSerialNr = new System.Windows.Forms.TextBox();
            this.lblLicenceNr = new System.Windows.Forms.Label();
            this.txtLicenceNr = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHardwareCode
            // 
            this.lblHardwareCode.AutoSize = true;
            this.lblHardwareCode.Location = new System.Drawing.Point(12, 18);
            this.lblHardwareCode.Name = "lblHardwareCode";
            this.lblHardwareCode.Text = "Hardware code:";
            // 
            // txtHardwareCode
            // 
            this.txtHardwareCode.Location = new System.Drawing.Point(120, 15);
            this.txtHardwareCode.Name = "txtHardwareCode";
            this.txtHardwareCode.Size = new System.Drawing.Size(220, 20);
            this.txtHardwareCode.ReadOnly = true;
            this.txtHardwareCode.TabStop = false;
            // 
            // lblSerialNr
            // 
            this.lblSerialNr.AutoSize = true;
            this.lblSerialNr.Location = new System.Drawing.Point(12, 48);
            this.lblSerialNr.Name = "lblSerialNr";
            this.lblSerialNr.Text = "Serial number:";
            // 
            // txtSerialNr
            // 
            this.txtSerialNr.Location = new System.Drawing.Point(120, 45);
            this.txtSerialNr.Name = "txtSerialNr";
            this.txtSerialNr.Size = new System.Drawing.Size(220, 20);
            // 
            // lblLicenceNr
            // 
            this.lblLicenceNr.AutoSize = true;
            this.lblLicenceNr.Location = new System.Drawing.Point(12, 78);
            this.lblLicenceNr.Name = "lblLicenceNr";
            this.lblLicenceNr.Text = "Licence number:";
            // 
            // txtLicenceNr
            // 
            this.txtLicenceNr.Location = new System.Drawing.Point(120, 75);
            this.txtLicenceNr.Name = "txtLicenceNr";
            this.txtLicenceNr.Size = new System.Drawing.Size(220, 20);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(12, 108);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Text = "User:";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(120, 105);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(220, 20);
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(12, 138);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Text = "Company:";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(120, 135);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(220, 20);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(12, 168);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Text = "Language:";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.Location = new System.Drawing.Point(120, 165);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(220, 20);
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lblLanguage.Visible = false;
            this.cmbLanguage.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(102, 205);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(184, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // btnIgnore
            // 
            this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnIgnore.Location = new System.Drawing.Point(266, 205);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(75, 23);
            this.btnIgnore.Text = "Ignore";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // LicenceForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(355, 240);
            this.Controls.Add(this.lblHardwareCode);
            this.Controls.Add(this.txtHardwareCode);
            this.Controls.Add(this.lblSerialNr);
            this.Controls.Add(this.txtSerialNr);
            this.Controls.Add(this.lblLicenceNr);
            this.Controls.Add(this.txtLicenceNr);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnIgnore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licence";
            this.Load += new System.EventHandler(this.LicenceForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblHardwareCode;
        private System.Windows.Forms.TextBox txtHardwareCode;
        private System.Windows.Forms.Label lblSerialNr;
        private System.Windows.Forms.TextBox txtSerialNr;
        private System.Windows.Forms.Label lblLicenceNr;
        private System.Windows.Forms.TextBox txtLicenceNr;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnIgnore;
    }
}
