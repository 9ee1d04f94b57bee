/*
 * Lists operators in a grid and lets the user add, edit or delete them through buttons, a row
 * double-click or keyboard shortcuts. Each of these paths calls NewOperator, EditOperator or
 * DeleteOperator. Those share one OperatorBusinessLogic instance and call LoadOperatorList to
 * rebind the grid after a change succeeds. Add and edit open a modal frmOperator and reload only
 * when it reports a completed status. Each handler wraps any exception in a GARRALIAException
 * naming the form and method and rethrows it. Nested calls therefore wrap twice, carrying only the
 * message text forward.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Views.Operator;

namespace UltraWave_Suite.Operator
{
    public partial class frmOperatorList : Form
    {
        /// <summary>
        /// One instance is used both to load the list and to delete operators for the lifetime of
        /// the form.
        /// </summary>
        OperatorBusinessLogic _OperatorManager = new OperatorBusinessLogic();

        public frmOperatorList()
        {
            InitializeComponent();
        }
        
        private void LoadOperatorList()
        {
            // The grid's data source is replaced with a fresh list, so after each successful
            // change the display shows the stored state instead of being patched row by row.
            List<OperatorView> list = _OperatorManager.RetrieveOperatorViews();
            ugOperators.DataSource = list;
        }

        private void frmOperatorList_Load(object sender, EventArgs e)
        {
            LoadOperatorList();
        }

        private void ugOperators_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            try
            {
                EditOperator();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "ugOperators_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)");
            }
        }

        private void NewOperator()
        {
            try
            {
                frmOperator frm = new frmOperator(BLShared.UIModes.NewEntry);
                // ShowDialog blocks until the editor closes, so the status check reads its final
                // state.
                frm.ShowDialog();
                if (frm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    LoadOperatorList();
                }
            }
            catch(Exception ex)
            {
                throw new GARRALIAException(ex.Message,"frmOperatorList","New()");
            }
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewOperator();
            }
            catch(Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "cmdNew_Click(object sender, EventArgs e)");
            }
        }

        private void DeleteOperator()
        {
            try
            {
                // Nothing happens without an active row or when the row has child rows, so only a
                // data row with an OperatorID cell reaches the delete.
                if (ugOperators.ActiveRow == null) return;
                if (ugOperators.ActiveRow.HasChild()) return;

                // The ID comes from the hidden OperatorID column. The list is rebound only when
                // the delete reports success.
                if (_OperatorManager.DeleteOperator(Convert.ToInt32(ugOperators.ActiveRow.Cells["OperatorID"].Value.ToString())))
                {
                    LoadOperatorList();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "DeleteOperator()");
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteOperator();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        private void EditOperator()
        {
            try
            {
                // Uses the same row guards as delete. The editor gets the operator's ID in edit
                // mode, and the grid reloads only if the edit completed.
                if (ugOperators.ActiveRow == null) return;
                if (ugOperators.ActiveRow.HasChild()) return;

                frmOperator frm = new frmOperator(BLShared.UIModes.EditEntry, Convert.ToInt32(ugOperators.ActiveRow.Cells["OperatorID"].Value.ToString()));
                frm.ShowDialog();
                if (frm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    LoadOperatorList();
                }

            }
            catch(Exception ex)
            {
                throw new GARRALIAException(ex.Message,"frmOperatorList","EditOperator()");
            }
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            try
            {
                EditOperator();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "cmdEdit_Click(object sender, EventArgs e)");
            }
        }

        private void frmOperatorList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview makes these keys reach the form first. Ctrl+N and Ctrl+U need the
                // Control modifier, while Escape and Delete act without one.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
                else if (e.Control && e.KeyCode == Keys.N)
                {
                    NewOperator();
                }
                else if (e.Control && e.KeyCode == Keys.U)
                {
                    EditOperator();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    DeleteOperator();
                }
            }
            catch(Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmOperatorList", "frmOperatorList_KeyDown(object sender, KeyEventArgs e)");

            }
        }
    }
}
