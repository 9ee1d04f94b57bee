using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Login;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.Login
{
    public partial class frmUsersList : System.Windows.Forms.Form
    {
        #region Constructor
        /// <summary>
        /// Controls and all event handlers below are attached inside InitializeComponent.
        /// </summary>
        public frmUsersList()
        {
            InitializeComponent();
        }

        #endregion

        #region Declaration

        /// <summary>
        /// One manager instance serves every read and delete on this form.
        /// </summary>
        LoginUserManager _mLoginUser = new LoginUserManager();

        #endregion

        #region Events
        /// <summary>
        /// ListUsers is also the lookup source for edits, so it and the grid DataSource are always
        /// replaced together.
        /// </summary>
        private void frmUsersList_Load(object sender, EventArgs e)
        {
            // Get all the login users
            ListUsers = _mLoginUser.RetrieveAllLoginUsers();

            // Set the data source
            this.ugUserList.DataSource = ListUsers;
        }

        /// <summary>
        /// Opens the user dialog modally and reloads the list only when the dialog reports a
        /// completed action, so cancelling leaves the grid unchanged.
        /// </summary>
        private void NewUser()
        {
            try
            {
                frmUsers frmUser = new frmUsers();

                // Show the form
                frmUser.ShowDialog();

                // Check if the create user action was performed
                if (frmUser.bActionPerformed == true)
                {
                    // Update list users
                    ListUsers = _mLoginUser.RetrieveAllLoginUsers();

                    // Update the grid
                    this.ugUserList.DataSource = ListUsers;
                }

            }
            catch (Exception Ex)
            {
                // Each handler wraps failures in GARRALIAException with its form and method names, so
                // an error from here reaches the button handler and is wrapped again there.
                throw new GARRALIAException(Ex.Message, "frmUsersList", "NewUser()");
            }
        }

        /// <summary>
        /// To handle user interface add new button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewUser();

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmUsersList", "cmdAddNew_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Edits the active user, and does nothing when no row is active or the active row is a
        /// grouping row.
        /// </summary>
        private void UpdateUser()
        {
            try
            {
                // Check if any row is selected
                if (ugUserList.ActiveRow == null)
                {
                    return;
                }

                // Check if it is a header
                if (ugUserList.ActiveRow.HasChild() == true)
                {
                    // In the OutlookGroupBy view the active row can be a grouping row with child
                    // rows and no user of its own, so it is skipped.
                    return;
                }

                // Choose the selected user
                frmUsers frmUser = new frmUsers();

                // Load the specific user data
                frmUser.LoadLoginUserData(LoginUserManager.FindLoginUser(ListUsers, Convert.ToInt32(ugUserList.ActiveRow.Cells["UserID"].Value.ToString())));

                // Show the form
                frmUser.ShowDialog();

                // Check if the update user action was performed
                if (frmUser.bActionPerformed == true)
                {
                    // Update list users
                    ListUsers = _mLoginUser.RetrieveAllLoginUsers();

                    // Update the grid
                    this.ugUserList.DataSource = ListUsers;
                }

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmUsersList", "UpdateUser()");
            }
        }

        /// <summary>
        /// To handle user interface update button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateUser();
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmUsersList", "cmdUpdate_Click(object sender, EventArgs e");
            }
        }


        /// <summary>
        /// Double-clicking a row takes the same edit path as the Update button and Ctrl+U.
        /// </summary>
        private void ugUserList_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            try
            {
                UpdateUser();

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmUsersList", "ugUserList_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)");
            }
        }

        /// <summary>
        /// Deletes the active user, with the same row checks as UpdateUser.
        /// </summary>
        private void DeleteUser()
        {
            try
            {
                // Check if any row is selected
                if (ugUserList.ActiveRow == null)
                {
                    return;
                }

                // Check if it is a header
                if (ugUserList.ActiveRow.HasChild() == true)
                {
                    return;
                }

                // Get the user ID
                int iUserID;
                // A null or non-numeric UserID cell throws here and surfaces as GARRALIAException.
                iUserID = Convert.ToInt32(ugUserList.ActiveRow.Cells["UserID"].Value.ToString());

                // Delete the specific user
                if (_mLoginUser.DeleteUser(iUserID) == true)
                {
                    // Remove all the settings of the user on the star bank interface
                    BLShared.RemoveUserLayoutDockSettings(iUserID);

                    // Update list users
                    ListUsers = _mLoginUser.RetrieveAllLoginUsers();

                    // Update the grid
                    this.ugUserList.DataSource = ListUsers;
                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmUsersList", "DeleteUser()");
            }
        }
        /// <summary>
        /// To handle user interface delete button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try// Delete the specific user
            {
                DeleteUser();
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmUsersList", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form even while the grid has focus:
        /// Escape closes, Ctrl+N adds, Ctrl+U edits and Delete removes the active user.
        /// </summary>
        private void frmUsersList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // To handle close key action
                if (e.KeyCode == Keys.Escape)
                {
                    // Close this form
                    this.Close();

                }
                else if (e.Control == true && e.KeyCode == Keys.N)
                {
                    NewUser();
                }
                else if (e.Control == true && e.KeyCode == Keys.U)
                {
                    UpdateUser();

                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Delete the specific user
                    DeleteUser();

                }
            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmUsersList", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }
        #endregion

        #region variable Declaration

        // Create a list of logininfo
        List<LoginUser> ListUsers;

        #endregion

        #region Clean-up

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The container also holds the tooltip manager, and is disposed only on an explicit
			// dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion



    }
}
