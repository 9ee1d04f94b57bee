/*
 * Lets the user create a new sensor from a sensor listed in a combo, or edit a stored one, and
 * saves it through SensorBusinessLogic. The constructor records the mode and sensor id. Load sets
 * the title, binds the basic sensor views and, in edit mode, fills the fields from the stored
 * sensor and locks the selection controls. Choosing a row copies its group id, unit and hard id;
 * in new mode it also proposes a name and asks for a soft id. Save gathers the four optional
 * parameters, calls SaveSensor and, on success, sets CurrentStatus to Completted and closes, so
 * callers read CurrentStatus after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using UltraWave_Suite.Base_Classes;
using static UltraWave_Suite.Base_Classes.BLShared;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Properties;
using UltraWave_Suite.Views.Sensor;

namespace UltraWave_Suite.Sensor
{
    public partial class frmIntelligentSensor : Form
    {
        #region Local Variables

        /// <summary>
        /// Drives the title, whether row 0 is selected after binding, whether a soft id is
        /// generated, and which SaveSensor call is made.
        /// </summary>
        private UIModes _CurrentMode;
        /// <summary>
        /// Assigned only after a successful save, so it keeps the enum default if the form is
        /// closed any other way.
        /// </summary>
        private UIStatus _CurrentStatus;
        private  System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("UltraWave_Suite.Sensor.SensorStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private SensorBusinessLogic _SensorManager = new SensorBusinessLogic();
        /// <summary>
        /// True while the combo is being rebound, so ucSensorList_ValueChanged ignores value
        /// changes raised during the swap.
        /// </summary>
        private bool _RelodSensors;
        
        /// <summary>
        /// Must have a value in EditEntry mode, because LoadSensor and the edit save path both read
        /// .Value.
        /// </summary>
        private int? _CurrentSensorID;
        /// <summary>
        /// Set only in ucSensorList_ValueChanged from the selected row, so a row must have been
        /// chosen before saving.
        /// </summary>
        private int? _CurrentGroupID;

        #endregion

        #region Contructor

        public frmIntelligentSensor(UIModes CurrentMode, int? CurrentSensorID)
        {

            InitializeComponent();

            this._CurrentMode = CurrentMode;
            this._CurrentSensorID = CurrentSensorID;

            this.optExtended.Visible = false;

            // The Dynamic Sensors option is only shown when this license flag is set.
            if (LicenseLogic.p_UASLiteLicense)
            {
                this.optExtended.Visible = true;
            }
        }

        #endregion

        #region Public Properties

        public UIStatus CurrentStatus
        {
            get { return this._CurrentStatus; }
        }

        #endregion

        #region Private Methods

        private string GetFormText()
        {
            try
            {
                string frmTitle = string.Empty;

                // Any mode other than NewEntry and EditEntry falls through to the third resource
                // string.
                switch (this._CurrentMode)
                {
                    case UIModes.NewEntry:
                        frmTitle = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                        break;

                    case UIModes.EditEntry:
                        frmTitle = _ResManager.GetString("String2", BLShared.CurrentUICulture);
                        break;

                    default:
                        frmTitle = _ResManager.GetString("String3", BLShared.CurrentUICulture);
                        break;
                }

                return frmTitle;


            }
            catch (Exception Ex)
            {
                // Failures are rethrown as GARRALIAException with the form and method name; only
                // the message of the original exception is kept.
                throw new GARRALIAException(Ex.Message, "frmIntelligentSensor", "GetFormText()");
            }
        }

        /// <summary>
        /// Binds either the extended or the basic sensor views to the combo, with SoftID as the
        /// value and SensorName as the display text.
        /// </summary>
        private void LoadSensorList(bool IsExtended)
        {
            this._RelodSensors = true;

            List<SensorView> SensorList = new List<SensorView>();

            if (IsExtended)
            {
                SensorList = this._SensorManager.RetrieveExtendedSensorViews();
            }
            else
            {
                SensorList = this._SensorManager.RetrieveBasicSensorViews();
            }

            // Because ValueMember is SoftID, ucSensorList.Value holds a soft id, which LoadSensor
            // relies on when it selects the stored sensor.
            this.ucSensorList.ValueMember = "SoftID";
            this.ucSensorList.DisplayMember = "SensorName";

            this.ucSensorList.DataSource = SensorList;

            // The flag is cleared before row 0 is selected, so any value change caused by that
            // selection still reaches ucSensorList_ValueChanged and fills the fields. This step
            // relies on the list having at least one row.
            this._RelodSensors = false;

            if (this._CurrentMode == UIModes.NewEntry)
            {
                this.ucSensorList.Rows[0].Selected = true;
            }

        }

        private void LoadSensor()
        {
            Sensor _Sensor = this._SensorManager.RetrieveSensor(this._CurrentSensorID.Value);

            // Checking optExtended raises CheckedChanged, which rebinds the extended list before
            // the soft id is assigned below, so the value is matched against the right list.
            if (_Sensor.IsExtended)
            {
                this.optExtended.Checked = true;
            }

            // Setting Value can raise ValueChanged, which in edit mode fills only the group id,
            // unit and hard id. The name and soft id come from the stored sensor on the next
            // lines.
            this.ucSensorList.Value = _Sensor.SoftID;
            this.txtSensorName.Text = _Sensor.SensorName;
            this.txtSoftID.Text = _Sensor.SoftID;

            this.txtParaOne.Value = _Sensor.ParameterOne;
            this.txtParaTwo.Value = _Sensor.ParameterTwo;
            this.txtParaThree.Value = _Sensor.ParameterThree;
            this.txtParaFour.Value = _Sensor.ParameterFour;
        }

        #endregion

        #region Event Handling

        private void frmIntelligentSensor_Load(object sender, EventArgs e)
        {
            this.Text = this.GetFormText();

            // The list must be bound before LoadSensor assigns the combo value.
            this.LoadSensorList(false);

            if (this._CurrentMode == UIModes.EditEntry)
            {
                this.LoadSensor();

                this.optExtended.Enabled = false;
                this.optBasic.Enabled = false;

                this.label3.Text = "Sensor";
                this.label3.Enabled = false;

                this.ucSensorList.Enabled = false;
            }

        }

        /// <summary>
        /// CheckedChanged fires both when optExtended is checked and when it is unchecked. Choosing
        /// optBasic therefore reloads the basic list here, since optBasic has no handler of its
        /// own.
        /// </summary>
        private void optExtended_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadSensorList(this.optExtended.Checked);
        }

        private void ucSensorList_ValueChanged(object sender, EventArgs e)
        {
            if (this._RelodSensors)
            {
                return;
            }

            // Cell values are converted through ToString, so a null cell would throw here.
            this._CurrentGroupID = Convert.ToInt32(this.ucSensorList.SelectedRow.Cells["SensorGroupID"].Value.ToString());

            this.txtUnit.Text = this.ucSensorList.SelectedRow.Cells["SensorGroupUnit"].Value.ToString();
            this.txtHardID.Text = this.ucSensorList.SelectedRow.Cells["HardID"].Value.ToString();

            if (this._CurrentMode == UIModes.NewEntry)
            {
                this.txtSensorName.Text = this.ucSensorList.SelectedRow.Cells["SensorName"].Value.ToString() + " (New)";

                string SoftID = this._SensorManager.CreateIntellSensorSoftID(this._CurrentGroupID.Value);

                // On an empty soft id the error is shown and the soft id box is cleared, but the
                // proposed name and the group id stay set.
                if (SoftID == string.Empty)
                {
                    MessageBox.Show(this._ResManager.GetString("String4", BLShared.CurrentUICulture), this._ResManager.GetString("String5", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtSoftID.Text = string.Empty;
                    return;
                }

                this.txtSoftID.Text = SoftID;

            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {

            try
            {

                int? ParaOne = null;
                int? ParaTwo = null;
                int? ParaThree = null;
                int? ParaFour = null;

                bool Completted = false;

                // The editors are Nullable, so an empty box gives null and the parameter is passed
                // on as null. The mask -nnn,nnn,nnn allows at most ±999,999,999, which fits in
                // Int32 (max 2,147,483,647).
                if (this.txtParaOne.Value != null)
                {
                    ParaOne = Convert.ToInt32(this.txtParaOne.Value.ToString());
                }

                if (this.txtParaTwo.Value != null)
                {
                    ParaTwo = Convert.ToInt32(this.txtParaTwo.Value.ToString());
                }

                if (this.txtParaThree.Value != null)
                {
                    ParaThree = Convert.ToInt32(this.txtParaThree.Value.ToString());
                }

                if (this.txtParaFour.Value != null)
                {
                    ParaFour = Convert.ToInt32(this.txtParaFour.Value.ToString());
                }

                // New entries pass null as the sensor id. In any other mode neither call runs,
                // Completted stays false and nothing is saved.
                if (this._CurrentMode == UIModes.NewEntry)
                {
                    Completted = this._SensorManager.SaveSensor(null, this._CurrentGroupID.Value, this.txtSoftID.Text.Trim(), this.txtSensorName.Text.Trim(), this.txtHardID.Text.Trim(), ParaOne, ParaTwo, ParaThree, ParaFour);
                }
                else if (this._CurrentMode == UIModes.EditEntry)
                {
                    Completted = this._SensorManager.SaveSensor(this._CurrentSensorID.Value, this._CurrentGroupID.Value, this.txtSoftID.Text.Trim(), this.txtSensorName.Text.Trim(), this.txtHardID.Text.Trim(), ParaOne, ParaTwo, ParaThree, ParaFour);
                }

                // When SaveSensor returns false, the form stays open and CurrentStatus is
                // unchanged.
                if (Completted)
                {
                    this._CurrentStatus = UIStatus.Completted;
                    this.Close();
                }

            }
            catch (Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmIntelligentSensor", "cmdSave_Click(object sender, EventArgs e)");
            }


        }

        #endregion

        #region New Legacy Code

        /// <summary>
        /// These are the controls that InitializeComponent creates, places and wires to the
        /// handlers above.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.RadioButton optExtended;
        private System.Windows.Forms.RadioButton optBasic;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucSensorList;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSensorName;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtHardID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSoftID;
        private System.Windows.Forms.GroupBox groupBox1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUnit;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtParaOne;
        private System.Windows.Forms.Label label8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtParaFour;
        private System.Windows.Forms.Label label9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtParaThree;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtParaTwo;
        private System.Windows.Forms.Label label6;
        #endregion 

    }
}
