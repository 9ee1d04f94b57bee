/*
 * Shows a fixed-size dialog with a label, a progress bar and a Cancel button for a transfer, and
 * lets worker threads drive it. SetupProgressBar sets the range, value and label text, and
 * UpdateProgressBar moves the bar. TransferCompleted logs the end. Each of the three re-enters
 * itself on the UI thread through Invoke when called from another thread. Cancel changes the
 * label, sets bCancelledByUser and calls the m_DelegateCancelTransfer delegate.
 */
using System;
using UltraWave_Suite.Base_Classes;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace UltraWave_Suite
{
	public class ProgressDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Reads localized UI strings from the executing assembly; cmdCancel_Click takes its cancel
		/// message from here using BLShared.CurrentUICulture.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", Assembly.GetExecutingAssembly());

		/// <summary>
		/// Only cmdCancel_Click sets this, and nothing here clears it, so once the user cancels it
		/// stays true for the life of the dialog.
		/// </summary>
		public bool bCancelledByUser;

       
        //?// define delegatre for main form: Cancel transfer 
        public DelegateCancelTransfer m_DelegateCancelTransfer;

		public ProgressDialog()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

            
            // The field is public, so the owner can assign its own handler; until it does, Cancel
            // runs CancelTransfer.
            m_DelegateCancelTransfer = new DelegateCancelTransfer(this.CancelTransfer);
            
			// Make sure that the minimum progress bar value is 0
			// Note: Do this at run time because the VS does not support
			// 	setting this property at the design time.
			progressBar.Minimum = 0;
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblFile = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// lblFile
			// 
			resources.ApplyResources(this.lblFile, "lblFile");
			this.lblFile.Name = "lblFile";
			// 
			// ProgressDialog
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressDialog";
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Hide cancel button
        /// Call this function when you create progress dialog in Panel status window.
        /// </summary>
        public void HideCancelBtn()
        {
            // hide cancel btn
            this.cmdCancel.Visible = false;
        }

        /// <summary>
        /// Cancel Transfer 
        /// </summary>
        private void CancelTransfer()
        {
        }

        delegate void LocalDelegateSetupProgressBarSync170(int min, int max, int value, string textMsg);

        // We use delegate to update progress bar which is UI control
        public void SetupProgressBar(int min, int max, int value, string textMsg)
        {

            // Invoke runs this same method on the UI thread and blocks the caller until it
            // finishes. There InvokeRequired is false, so the branch below does the work.
            LocalDelegateSetupProgressBarSync170 setupDelegate = new LocalDelegateSetupProgressBarSync170(SetupProgressBar);
            if (!progressBar.InvokeRequired)
            {
                lblFile.Text = textMsg;
                // ProgressBar throws ArgumentOutOfRangeException if Value is outside
                // Minimum..Maximum, so callers must keep min <= value <= max. For example, (0,
                // 1000, 0, text) shows an empty bar.
                progressBar.Minimum = min;
                progressBar.Maximum = max;
                progressBar.Value = value;
                progressBar.Invalidate();
                Log.Instance.LogMsg($"min {min} max {max}", Log.Level.Verbose);
                return;
            }

            progressBar.Invoke(setupDelegate, min, max, value, textMsg);
        }

        delegate void LocalDelegateTransferCompleted(string msg);
        public void TransferCompleted(string msg)
		{
            LocalDelegateTransferCompleted completedDelegate = new LocalDelegateTransferCompleted(TransferCompleted);
            // Off the UI thread this re-enters through Invoke; on the UI thread it only writes a
            // log entry.
            if (this.InvokeRequired)
            {
                this.Invoke(completedDelegate, msg);
            }
            else
            {
                Log.Instance.LogMsg("File transfer is ended.", Log.Level.Verbose);
            }
		}

        delegate void LocalDelegateUpdateProgressBar(int BytesTransferred);
		public void UpdateProgressBar(int BytesTransferred)
		{
            LocalDelegateUpdateProgressBar updateDelegate = new LocalDelegateUpdateProgressBar(UpdateProgressBar);
            if (!progressBar.InvokeRequired)
            {
                // Counts above Maximum leave the bar at its last value. With Maximum 1000, a count
                // of 1200 is ignored, while 1000 fills the bar.
                if (BytesTransferred <= progressBar.Maximum)
                {
                    progressBar.Value = BytesTransferred;
                }

                progressBar.Invalidate();
                Log.Instance.LogMsg("BytesTransferred " + BytesTransferred, Log.Level.Verbose);
                return;
            }

            progressBar.Invoke(updateDelegate, BytesTransferred);
		}

		/// <summary>
		/// Runs on a click or on Escape, because the form's CancelButton is this button. The
		/// button's DialogResult of Cancel also closes the dialog when it was opened with
		/// ShowDialog.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			lblFile.Text = _ResManager.GetString("String28", BLShared.CurrentUICulture);
			bCancelledByUser = true;
            m_DelegateCancelTransfer();
		}
	}
}
