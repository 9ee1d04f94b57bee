/*
 * A modal picker that shows a list of alarm references in a grid and reports the row the user
 * chose. Load binds the list to the grid. Select or Return reads the ID and value from the active
 * row, sets the state to Completted and closes the form. Close or Escape sets UserCanceled and
 * closes. The caller reads GetCurrentStatus, ReferenceID and ReferenceValue once the form has
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using static UltraWave_Suite.Base_Classes.BLShared;
using UltraWave_Suite.Views.Alarm;

namespace UltraWave_Suite.Alarm {
    public partial class frmReferenceList : Form {
        #region Member Variables
        List<AlarmReferenceView> References;
        #endregion Member Variables
 
        #region Constructor
        public frmReferenceList(List<AlarmReferenceView> ReferenceList) {
            InitializeComponent();

            References = ReferenceList;
            // Stays None if the form is closed any other way. ReferenceID and ReferenceValue stay
            // null unless a selection succeeds.
            _CurrentState = UIStatus.None;
        }
        #endregion Constructor

        #region Properties
        public UIStatus GetCurrentStatus {
            get { return _CurrentState; }
        }

        private UIStatus _CurrentState;

        public int? ReferenceID {
            get { return _ReferenceID; }
        }
        private int? _ReferenceID;


        public double? ReferenceValue {
            get { return _ReferenceValue; }
        }
        private double? _ReferenceValue;


        #endregion Properties

        #region Events

        private void frmReferenceList_Load(object sender, EventArgs e) {
            // The grid's designer band has columns named ReferenceID, CategoryPath and
            // ReferenceValue, which are matched to the list items by name.
            ugRefList.DataSource = References;
        }

        private void cmdClose_Click(object sender, EventArgs e) {
            _CurrentState = UIStatus.UserCanceled;
            Close();
        }

        #endregion Events

        private void SelectValue() {
            try {
                // With no active row nothing happens and the form stays open.
                if (ugRefList.ActiveRow != null) { 
                    _ReferenceID = Convert.ToInt32(ugRefList.ActiveRow.Cells["ReferenceID"].Value.ToString());

                    string Value = ugRefList.ActiveRow.Cells["ReferenceValue"].Value.ToString();
                    // Accepts either decimal separator, for example "12,5" becomes "12.5" and
                    // parses as 12.5 under the invariant culture.
                    Value = Value.Replace(',', '.');
                    _ReferenceValue = Convert.ToDouble(Value, CultureInfo.InvariantCulture);
 
                    // Reached only after both parses succeed. If the value parse throws,
                    // _ReferenceID may already hold the new ID while the state is unchanged.
                    _CurrentState = UIStatus.Completted;
                    Close();
                }
            }
            catch (Exception ex) {
                // A non-numeric cell value ends up here as a GARRALIAException.
                throw new GARRALIAException(ex.Message, this.Name, "SelectValue()");
            }
        }

        private void cmdSelect_Click(object sender, EventArgs e) {
            try {
                SelectValue();
            }
            catch (Exception ex) {
                // SelectValue already wraps its errors, so this wraps them a second time, keeping
                // the message.
                throw new GARRALIAException(ex.Message, this.Name, "cmdSelect_Click(object sender, EventArgs e)");            
            }
        }

        private void frmReferenceList_KeyDown(object sender, KeyEventArgs e) {
            try {
                // KeyPreview is set in the designer, so the form sees these keys before the grid
                // does.
                if (e.KeyCode==Keys.Escape) {
                    _CurrentState = UIStatus.UserCanceled;
                    Close();
                }
                else 
                    if (e.KeyCode==Keys.Return) {
                        SelectValue();
                    }
            }
            catch (Exception ex) {
                throw new GARRALIAException(ex.Message, this.Name, "frmReferenceList_KeyDown(object sender, KeyEventArgs e)");            
            }
        }
    }
}
