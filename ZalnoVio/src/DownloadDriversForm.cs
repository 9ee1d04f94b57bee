/*
 * Shows a modal dialog saying that the driver files couldn't be checked or that driver
 * installation failed. It offers a link label that starts its own text through Process.Start.
 * ShowForm picks the message and then blocks until the dialog closes. Close hides the form, which
 * ends the modal loop without disposing it, so the same instance can be shown again.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;

namespace ZalnoVio
{
    public partial class DownloadDriversForm : Form
    {
        /// <summary>
        /// Selects the message that ShowForm writes into the status label.
        /// </summary>
        public enum DisplayBehavior
        {
            PATH_NOT_FOUND,
            INSTALLATION_FAILED
        }

        public DownloadDriversForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default, INSTALLATION_FAILED, shows the installation text; PATH_NOT_FOUND shows the
        /// System32 access text. Either one replaces the designer's text.
        /// </summary>
        public void ShowForm(DisplayBehavior displayBehavior = DisplayBehavior.INSTALLATION_FAILED)
        {
            if (displayBehavior == DisplayBehavior.INSTALLATION_FAILED)
            {
                this.lblStatus.Text = "The installation of the drivers has failed.\nPlease make sure you have administrator rights and download the driver.\n\nYou can download and install the needed driver with" +
                    "\nthe following link.";
            }
            else
            {
                this.lblStatus.Text = "Unable to access the Windows/System32 repository to check if\n" +
                    "the necessary drivers are present on your PC.\n\n" +
                    "If the software does not detect any GARRALIA device,\n" +
                    "please make sure you have administrator rights and download \n" +
                    "the driver with the following link.";
            }

            this.ShowDialog();
        }

        private void linkUsbDriverDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The label's text is passed as the file to start, so the shell launches whatever
                // the label holds; any failure is swallowed.
                Process.Start(this.linkUsbDriverDownload.Text);
            }
            catch (Exception)
            {
            }
        }

        private void btnCloseForm_Click(object sender, EventArgs e)
        {
            this.Hide();
        }


    }
}
