using System;
using System.Windows.Forms;

namespace UltraWave_Suite.FFT
{
	/// <summary>
	/// The marker comment dialog used to edit a comment already placed. Callers set Comment before
	/// showing it and afterwards read HasChanged (Ok or Enter with a different text) or Deleted.
	/// </summary>
	public class frmComments : frmMarkerComments
	{
		#region Public Member Variables
		public bool HasChanged;
		public bool Deleted;
		#endregion

		private string m_OriginalComment;
		private Button cmdDelete = new Button();

		#region Constructors
		public frmComments()
		{
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.UseVisualStyleBackColor = true;
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			this.Controls.Add(this.cmdDelete);
		}
		#endregion

		#region Event Handlers
		protected override void OnLoad(EventArgs e)
		{
			HasChanged = false;
			Deleted = false;
			m_OriginalComment = Comment;
			// The delete button sits left of the Ok button.
			Control cmdOk = this.Controls["cmdOk"];
			this.cmdDelete.SetBounds(cmdOk.Left - cmdOk.Width - 6, cmdOk.Top, cmdOk.Width, cmdOk.Height);
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			HasChanged = CommentAdded && Comment != m_OriginalComment;
			base.OnFormClosed(e);
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			Deleted = true;
			this.Close();
		}
		#endregion
	}
}
