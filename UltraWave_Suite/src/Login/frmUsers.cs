/*
 * Collects a login user's name, display name, password and four rights flags and saves them
 * through LoginUserManager. Without LoadLoginUserData a new LoginUser is built; after it, the
 * loaded object is edited in place. Ok validates, copies the fields, saves and closes only on
 * success.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Login
{
    /// <summary>
    /// Adds a login user, or edits the one given to LoadLoginUserData, through LoginUserManager.
    /// bActionPerformed tells the caller whether a user was saved.
    /// </summary>
    public class frmUsers : System.Windows.Forms.Form
    {
        /// <summary>
        /// True once the user has been saved; stays false when the dialog is cancelled.
        /// </summary>
        public bool bActionPerformed = false;

        /// <summary>
        /// SaveLoginUser inserts when the user's UserID is null and updates otherwise.
        /// </summary>
        LoginUserManager _mLoginUser = new LoginUserManager();

        /// <summary>
        /// The user being edited; null while a new user is added.
        /// </summary>
        LoginUser _CurrentUser = null;

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblDisplayName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtDisplayName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.CheckBox chkAdmin;
        private System.Windows.Forms.CheckBox chkRead;
        private System.Windows.Forms.CheckBox chkWrite;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;

        public frmUsers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the fields from an existing user, so the dialog edits that user.
        /// </summary>
        public void LoadLoginUserData(LoginUser CurrentUser)
        {
            // Kept so cmdOk writes the edited fields back into this same object instead of a new
            // one.
            _CurrentUser = CurrentUser;
            txtUserName.Text = CurrentUser.UserName;
            txtDisplayName.Text = CurrentUser.UserDisplayName;
            txtPassword.Text = CurrentUser.Password;
            chkActive.Checked = CurrentUser.IsActive;
            chkAdmin.Checked = CurrentUser.IsAdmin;
            chkRead.Checked = CurrentUser.HasReadRights;
            chkWrite.Checked = CurrentUser.HasWriteRights;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // User name and password are required; the table holds at most 50 and 20 chars.
                if (txtUserName.Text.Trim() == string.Empty || txtPassword.Text == string.Empty)
                {
                    // Names both required fields from the label texts, for example "User name /
                    // Password".
                    MessageBox.Show(lblUserName.Text + " / " + lblPassword.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An edited user is changed before saving, so if SaveLoginUser returns false the
                // caller's object already holds the new values.
                LoginUser User = _CurrentUser ?? new LoginUser();
                User.UserName = txtUserName.Text.Trim();
                // A blank or all-space display name falls back to the trimmed user name; the
                // password below is taken untrimmed.
                User.UserDisplayName = txtDisplayName.Text.Trim() == string.Empty ? User.UserName : txtDisplayName.Text.Trim();
                User.Password = txtPassword.Text;
                User.IsActive = chkActive.Checked;
                User.IsAdmin = chkAdmin.Checked;
                User.HasReadRights = chkRead.Checked;
                User.HasWriteRights = chkWrite.Checked;

                // On false the dialog stays open and bActionPerformed stays false.
                if (_mLoginUser.SaveLoginUser(User))
                {
                    bActionPerformed = true;
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                // Any failure, including one from the database, leaves the handler as a
                // GARRALIAException naming this class and method.
                throw new GARRALIAException(Ex.Message, "frmUsers", "cmdOk_Click(object sender, EventArgs e)");
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Also reached by Esc, as this is the CancelButton; bActionPerformed stays false.
            this.Close();
        }

        /// <summary>
        /// The MaxLength values 50, 100 and 20 bound what can be typed; Active and Read start
        /// checked, so a new user gets them unless cleared.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.chkAdmin = new System.Windows.Forms.CheckBox();
            this.chkRead = new System.Windows.Forms.CheckBox();
            this.chkWrite = new System.Windows.Forms.CheckBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labels and text boxes
            // 
            this.lblUserName.Location = new System.Drawing.Point(12, 15);
            this.lblUserName.Size = new System.Drawing.Size(100, 20);
            this.lblUserName.Text = "User name";
            this.lblDisplayName.Location = new System.Drawing.Point(12, 41);
            this.lblDisplayName.Size = new System.Drawing.Size(100, 20);
            this.lblDisplayName.Text = "Display name";
            this.lblPassword.Location = new System.Drawing.Point(12, 67);
            this.lblPassword.Size = new System.Drawing.Size(100, 20);
            this.lblPassword.Text = "Password";
            this.txtUserName.Location = new System.Drawing.Point(118, 12);
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Size = new System.Drawing.Size(200, 20);
            this.txtDisplayName.Location = new System.Drawing.Point(118, 38);
            this.txtDisplayName.MaxLength = 100;
            this.txtDisplayName.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.Location = new System.Drawing.Point(118, 64);
            this.txtPassword.MaxLength = 20;
            this.txtPassword.Size = new System.Drawing.Size(200, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // rights
            // 
            this.chkActive.Location = new System.Drawing.Point(118, 92);
            this.chkActive.Size = new System.Drawing.Size(100, 20);
            this.chkActive.Text = "Active";
            this.chkActive.Checked = true;
            this.chkAdmin.Location = new System.Drawing.Point(218, 92);
            this.chkAdmin.Size = new System.Drawing.Size(100, 20);
            this.chkAdmin.Text = "Admin";
            this.chkRead.Location = new System.Drawing.Point(118, 116);
            this.chkRead.Size = new System.Drawing.Size(100, 20);
            this.chkRead.Text = "Read";
            this.chkRead.Checked = true;
            this.chkWrite.Location = new System.Drawing.Point(218, 116);
            this.chkWrite.Size = new System.Drawing.Size(100, 20);
            this.chkWrite.Text = "Write";
            // 
            // buttons
            // 
            this.cmdOk.Location = new System.Drawing.Point(162, 148);
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(243, 148);
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmUsers
            // 
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(330, 183);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblUserName, this.lblDisplayName, this.lblPassword,
                this.txtUserName, this.txtDisplayName, this.txtPassword, this.chkActive, this.chkAdmin, this.chkRead, this.chkWrite,
                this.cmdOk, this.cmdCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUsers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login user";
            this.ResumeLayout(false);
        }
    }
}
