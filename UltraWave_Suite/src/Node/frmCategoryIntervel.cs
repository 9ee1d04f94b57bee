/*
 * Dialog that collects an interval count and unit for a category and hands them back through
 * CurrentCategoryDetail and CurrentStatus after it closes. Load fills the unit list and resets the
 * status to None. Any edit to either editor sets the status to ModifyInProgress. The set button or
 * Enter builds a new CategoryDetail, marks the status Completted and closes. FormClosing asks for
 * confirmation only while the status is ModifyInProgress, so a confirmed set closes without a
 * prompt. Callers should read CurrentCategoryDetail only when CurrentStatus is Completted, because
 * SetIntervel is the only place it is assigned.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using static UltraWave_Suite.Base_Classes.BLShared;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Form used to define the interval of a category
    /// </summary>
    public partial class frmCategoryIntervel : Form
    {
        UIStatus _CurrentStatus;
        CategoryDetail _CategoryDetail;
        /// <summary>
        /// Supplies the closing prompt's text and caption, looked up with
        /// BLShared.CurrentUICulture.
        /// </summary>
        System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());

        public frmCategoryIntervel()
        {
            _CurrentStatus = UIStatus.None;
            InitializeComponent();
        }

        /// <summary>
        /// get the current Status of the intervel enumeration
        /// </summary>
        public UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// return informations about the category
        /// </summary>
        public CategoryDetail CurrentCategoryDetail
        {
            get { return _CategoryDetail; }
        }


        
        /// <summary>
        /// Initialize the comboBox
        /// </summary>
        private void frmCategoryIntervel_Load(object sender, EventArgs e)
        {
            // Each item's data value is the enum's GetHashCode, which for an enum is its
            // underlying integer, and its display text is the enum name; SetIntervel casts
            // cmbIntervelType.Value back to the enum, so these values must stay the enum's
            // integers.
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Hour.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Hour.ToString());
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Day.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Day.ToString());
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Week.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Week.ToString());
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Month.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Month.ToString());

            // Uses Month's integer as a list position, which selects Month only if the four
            // members are numbered 0 to 3 in the order added; for example, Month = 3 selects the
            // fourth item.
            cmbIntervelType.SelectedIndex = NodeBusinessLogic.CategoryIntervels.Month.GetHashCode();
            // Changing the selection can raise ValueChanged and set ModifyInProgress, so the
            // status is reset here to let an untouched dialog close without a prompt.
            _CurrentStatus = UIStatus.None;
        }

        /// <summary>
        /// Set the new Intervel
        /// </summary>
        private void SetIntervel()
        {
            try
            {
                // The editor is nullable and starts empty, so with no number entered nothing
                // happens: no detail is built, the status is unchanged and the form stays open.
                if (txtIntervel.Value != null)
                {
                    _CategoryDetail = new CategoryDetail();
                    // Converts through the value's text, so an entry of 12 becomes "12" and then
                    // 12.
                    _CategoryDetail.CategoryIntervel = Convert.ToInt32(txtIntervel.Value.ToString());
                    _CategoryDetail.IntervelType = (NodeBusinessLogic.CategoryIntervels)cmbIntervelType.Value;

                    // Set before Close so FormClosing sees Completted and skips the confirmation.
                    _CurrentStatus = UIStatus.Completted;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Conversion or cast failures are rethrown as GARRALIAException carrying the form
                // and method names.
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "SetIntervel()");
            }
        }

        /// <summary>
        /// Update the new intervel
        /// </summary>
        private void cmdSetIntervel_Click(object sender, EventArgs e)
        {
            try
            {
                SetIntervel();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "cmdSetIntervel_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// test if the customer is updating the categoyt
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            // Shared by both editors, so editing either one marks the dialog as having unsaved
            // changes.
            _CurrentStatus = UIStatus.ModifyInProgress;
        }

        /// <summary>
        /// Verify if the intervel has been completted
        /// </summary>
        private void frmCategoryIntervel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_CurrentStatus == UIStatus.ModifyInProgress)
                {
                    // Answering No cancels the close; Yes lets it close with the status still
                    // ModifyInProgress and no new detail.
                    if (MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "frmCategoryIntervel_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        /// <summary>
        /// Event of KeyDown
        /// Escape -> close the frm
        /// Enter -> Confirm the change
        /// </summary>
        private void frmCategoryIntervel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // Goes through FormClosing, so unsaved edits still prompt; these keys reach
                    // the form because KeyPreview is on.
                    this.Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    SetIntervel();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "frmCategoryIntervel_KeyDown(object sender, KeyEventArgs e)");
            }
        }

    }
}
