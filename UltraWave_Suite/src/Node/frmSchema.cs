/*
 * Lets the user rename an entry whose display text may end in a parenthesised suffix. The
 * constructor moves that suffix into a label, puts the rest in the edit box and remembers it in
 * FolderText. Save checks the trimmed new name against existing schema names prefixed by the
 * serial number. On success it stores the name in FolderText and closes with DialogResult.OK.
 * Keystrokes are limited to lowercase letters, digits and backspace, and closing with unsaved
 * edits asks for confirmation.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace UltraWave_Suite.Node
{
    public partial class frmSchema : Form
    {
        /// <summary>
        /// Supplies the warning and confirmation texts by key from the NodeStrings resources.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Node.NodeStrings", Assembly.GetExecutingAssembly());
        private string serialNumber = string.Empty;
        /// <summary>
        /// Holds the name as it was before editing, and the new trimmed name after a successful
        /// save; it is public so it can be read once the dialog has closed.
        /// </summary>
        public string FolderText = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serialnumber"></param>
        /// <param name="foldertext"></param>
        public frmSchema(string serialnumber, string foldertext)
        {
            InitializeComponent();
            lblSrNumber.Text = "";

            //get serial number from foldertext
            if (foldertext.IndexOf("(") >= 0)
            {
                // Everything from the first "(" onward goes to the label and is cut from the name.
                // For example, "Pump(123)" shows "(123)" in the label and "Pump" in the box.
                // Without a "(" the label stays empty.
                lblSrNumber.Text = foldertext.Substring(foldertext.IndexOf("("));
                foldertext = foldertext.Substring(0, foldertext.IndexOf("("));
            }

            txtFolderName.Text = foldertext;
            FolderText = foldertext;
            serialNumber = serialnumber;


        }

        /// <summary>
        /// Save Schema information.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A blank name only refocuses the box and leaves the dialog open.
            if (txtFolderName.Text.Trim() != string.Empty)
            {
                if (txtFolderName.Text.Trim() != FolderText)
                {
                    UltraWave_Suite.SystemReference.SysRefBusinessLogic _SysRefMng = new UltraWave_Suite.SystemReference.SysRefBusinessLogic();

                    // Names are checked as serial number, underscore, name. For example, serial
                    // "S1" with name "pump" checks "S1_pump". A match shows a warning and keeps
                    // the dialog open.
                    if (_SysRefMng.IsSchemaNameExists(serialNumber + "_" + txtFolderName.Text.Trim()))
                    {
                        // The resource text holds literal backslash-n pairs, and Replace turns
                        // them into real line breaks.
                        string strMsg = _ResManager.GetString("String73").Replace("\\n", "\n");
                        string strCap = _ResManager.GetString("String74");
                        MessageBox.Show(strMsg, strCap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    FolderText = txtFolderName.Text.Trim();
                    // Setting OK before Close makes the closing handler skip its unsaved-changes
                    // prompt.
                    this.DialogResult = DialogResult.OK;
                    Close();

                }
                else
                {
                    // The name is unchanged, so the dialog closes without the uniqueness check and
                    // without setting OK.
                    Close();
                }
            }
            else
            {
                txtFolderName.Focus();
            }

        }

        /// <summary>
        /// Validate textbox entry
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFolderName_KeyPress(object sender, KeyPressEventArgs e)
        {
            Int32 keyAscii = Convert.ToInt32(e.KeyChar);
            // Uppercase A–Z (65–90) is shifted by 32 to lowercase. For example, 'B' (66) becomes
            // 'b' (98).
            if (keyAscii >= 65 && keyAscii <= 90)
            {
                keyAscii = Convert.ToInt16((int)(keyAscii) + 32);
                e.KeyChar = Convert.ToChar(keyAscii);
            }

            // Only a–z, 0–9 and backspace (8) pass. Every other key, including space and
            // punctuation, is swallowed by setting Handled.
            if ((keyAscii >= 97 && keyAscii <= 122) || (keyAscii >= 48 && keyAscii <= 57) || (keyAscii == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Confirm closing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSchema_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt runs only while the dialog is closing with Cancel and the trimmed text
            // differs from FolderText. Answering No cancels the close and keeps the edit.
            if (DialogResult == DialogResult.Cancel)
            {
                if (txtFolderName.Text.Trim() != FolderText)
                {
                    string strMsg = _ResManager.GetString("String75").Replace("\\n", "\n");
                    string strCap = _ResManager.GetString("String76");
                    if (MessageBox.Show(strMsg, strCap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Cancel processing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSchema_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through Close and so passes the same unsaved-changes check.
                // KeyPreview lets the form see the key before the focused control.
                Close();
            }
        }
    }
}
