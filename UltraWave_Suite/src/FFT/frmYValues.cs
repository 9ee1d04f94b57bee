/*
 * Lets the user choose the Y-axis maximum and minimum. The caller sets MaxValue and MinValue, Load
 * shows them, and Apply writes the edited values back and sets bChanged only when max is not below
 * min. In time domain mode, editing max also sets min to its negative, so the range stays
 * symmetric about zero. Escape closes with bChanged still false and leaves MaxValue and MinValue
 * as they were.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.Exceptions;

namespace UltraWave_Suite.FFT
{
	public class frmYValues : System.Windows.Forms.Form
	{
        #region Member Variables
        private DynamicMode _Mode; //Time or Frequency
        /// <summary>
        /// Set true only by a successful Apply. The caller checks it to decide whether to use
        /// MaxValue and MinValue, and Max_ValueChanged also reads it as a guard.
        /// </summary>
        public bool bChanged = false;
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.FFT.FFTStrings", Assembly.GetExecutingAssembly());
        public double MaxValue = 0;
        public double MinValue = 0;
        #endregion //Member Variables

        #region Constructors
        /// <summary>
        /// The mode is fixed here and decides in Load whether max and min are linked.
        /// </summary>
        public frmYValues(DynamicMode Mode)
        {
            _Mode = Mode;
            InitializeComponent();
        } 
        #endregion //Constructors

        #region Private Methods
        private void frmYValues_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.utxtMax.Value = MaxValue;
                this.utxtMin.Value = MinValue;
                this.utxtMax.Focus();

                // The editors were filled before the handler is attached below, so loading the
                // initial values does not mirror max into min.
                bChanged = false;
                if (_Mode == DynamicMode.TimeDomain) //Since we are always moving the max to set the min (symmetrically), attach events only when time domain
                {
                    utxtMax.ValueChanged += new EventHandler(Max_ValueChanged);
                }
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmYValues", "frmYValues_Load(object sender, EventArgs e)");
            }
        }

        private void Apply()
        {
            try
            {
                //Make sure that the max field is greater than the min field
                if (Convert.ToDouble(this.utxtMax.Value.ToString()) < Convert.ToDouble(this.utxtMin.Value.ToString()))
                {
                    // Only max strictly below min is refused, so equal values pass; for max 1 and
                    // min 2 the warning is shown and the form stays open for correction.
                    string msg = _ResManager.GetString("String3", BLShared.CurrentUICulture);
                    string sTitle = _ResManager.GetString("String4", BLShared.CurrentUICulture);
                    MessageBox.Show(msg, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
                }
                else
                {
                    // Both editor values are parsed again from their text form before being stored
                    // in the public fields.
                    MaxValue = Convert.ToDouble(this.utxtMax.Value.ToString());
                    MinValue = Convert.ToDouble(this.utxtMin.Value.ToString());
                    bChanged = true;
                    // bChanged is set before Close, so the caller sees true once the form is gone.
                    Close(); 
                }
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmYValues", "Apply()");
            }
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
		{
            Apply();
		}

        private void frmYValues_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Return applies and Escape cancels even while a numeric
                // editor has focus.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    this.Close();
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    Apply();
                }
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "frmYValues", "frmYValues_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void Max_ValueChanged(object sender, EventArgs e)
        {
            if (!bChanged) //This event is handled only if it is changed by the user
            {
                // Sets min to max with the opposite sign, e.g. max 3.5 gives min -3.5. The user
                // can still edit min afterwards, and Apply accepts any min not above max.
                this.utxtMin.Value = Convert.ToDouble(this.utxtMax.Value.ToString()) * -1;
            }
        }
        #endregion

        #region Clean up any resources being used
        protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOk;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor utxtMax;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor utxtMin;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmYValues));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.utxtMin = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.utxtMax = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMax)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.utxtMin);
            this.groupBox1.Controls.Add(this.utxtMax);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // utxtMin
            // 
            resources.ApplyResources(this.utxtMin, "utxtMin");
            this.utxtMin.MaskInput = "{double:-9.4}";
            this.utxtMin.Name = "utxtMin";
            this.utxtMin.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.utxtMin.PromptChar = ' ';
            // 
            // utxtMax
            // 
            resources.ApplyResources(this.utxtMax, "utxtMax");
            this.utxtMax.MaskInput = "{double:-9.4}";
            this.utxtMax.Name = "utxtMax";
            this.utxtMax.NullText = "0";
            this.utxtMax.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.utxtMax.PromptChar = ' ';
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // frmYValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmYValues";
            this.Load += new System.EventHandler(this.frmYValues_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmYValues_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMax)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
