/*
 * Handles keyboard, mouse, menu and drag events for the main form's node tree (utMainTree) and
 * measurement grid (ugMeasurementList). Tree key presses record the active node's key in
 * _ActiveNodeKey. Shortcuts go to node commands only when the matching context menu item is
 * enabled, and navigation keys reload menus and data for the newly active node. Grid clicks and
 * navigation keys load a matrix for a top-level category row or for a dynamic measurement row, and
 * the live tile view takes the dynamic load when it already shows that category. Menu handlers
 * open the database setup, backup and restore dialogs. Expand and collapse events keep
 * _ExpandedList in step with the tree, and drag start and drag over share the _TreeNodeDrag,
 * _MeasurementDrag and _DragNodeID fields to decide whether a drop is allowed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Collections.Generic;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.BackupRestore;
using UltraWave_Suite.Node;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Login;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.LiveTileView;

namespace UltraWave_Suite
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Routes tree shortcuts to node commands. Delete, Ctrl+U, Ctrl+X, Ctrl+C and Ctrl+V each
        /// run only while the matching cnt menu item is enabled, so the keyboard obeys the same
        /// enabled state as the context menu. Escape cancels a pending cut.
        /// </summary>
        private void  utMainTree_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                {
                    // do nothing.
                    return;
                }

                // Tree node keys are treated as integer IDs; a non-numeric key makes
                // Convert.ToInt32 throw, and the catch below reports it.
                _ActiveNodeKey = Convert.ToInt32(utMainTree.ActiveNode.Key);

                if (e.KeyCode == Keys.Delete)
                {
                    //delete node.
                    if (cntDelete.Enabled)
                    {
                        DeleteNode();
                    }
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Do nothing.
                }
                else if (e.Control && e.KeyCode == Keys.U)
                {
                     if (cntEdit.Enabled)
                    {
                        // edit node.
                        string parentGlayoutDataList = string.Empty;
                        if (utMainTree.ActiveNode != null)
                        {
                            parentGlayoutDataList = utMainTree.ActiveNode.Key;
                        }
                        // EditNode receives the active node's key string under the name
                        // parentGlayoutDataList.
                        EditNode(parentGlayoutDataList);
                    }
                }
                else if (e.Control && e.KeyCode == Keys.X)
                {
                    // cut node.
                    if (cntCut.Enabled)
                    {
                        CutNode();
                    }
                }
                else if (e.Control && e.KeyCode == Keys.C)
                {
                    // copy node.
                    if (cntCopy.Enabled)
                    {
                        CopyNode();
                    }
                }
                else if (e.Control && e.KeyCode == Keys.V)
                {
                    //paste node.
                    if (cntPaste.Enabled)
                    {
                        Paste();
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape key is pressed.
                    //If CutNode was done already.
                    if (_CopyType == Node.NodeBusinessLogic.CopyTypes.Cut && _SourceNodeID.HasValue)
                    {
                        // With a pending cut whose source ID is recorded, the source node is
                        // looked up by its ID used as the tree key and passed to
                        // ShowHideTreeBranch with true.
                        UltraTreeNode node = utMainTree.GetNodeByKey(_SourceNodeID.ToString());
                        ShowHideTreeBranch(node, true);
                    }
                    // The copy type is reset on every Escape, pending cut or not, while
                    // _SourceNodeID keeps its value.
                    _CopyType = Node.NodeBusinessLogic.CopyTypes.None;
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset here because a failing node command may have left a wait
                // cursor showing.
                Cursor = Cursors.Default;
                DisplayException(ex, "utMainTree_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Refreshes the menu and the loaded data after navigation keys have moved the active node.
        /// </summary>
        private void  utMainTree_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                {
                    // do nothing.
                    return;
                }

                _ActiveNodeKey = Convert.ToInt32(utMainTree.ActiveNode.Key);

                // While treeKeyDown is false, this key-up only sets the flag and returns, so that
                // one key-up triggers no reload.
                if (!treeKeyDown)
                {
                    treeKeyDown = true;
                    return;
                }

                if (e.KeyCode != Keys.Return)
                {
                    // Backspace, the arrows, Prior (Page Up), Next (Page Down), Home and End can
                    // change the active node. Only these keys trigger ShowTreeMenuItem and
                    // LoadDataForSelectedNode. Return and all other keys skip the reload.
                    if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                        e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Prior ||
                        e.KeyCode == Keys.Next || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                    {
                        try
                        {
                            // Menu items are updated before the node's data is loaded, and a
                            // failure in either is reported by the inner catch, so focus is still
                            // returned to the tree below.
                            ShowTreeMenuItem();
                            LoadDataForSelectedNode(utMainTree.ActiveNode);
                        }
                        catch (Exception ex)
                        {
                            DisplayException(ex, "utMainTree_AfterActivate(object sender, NodeEventArgs e)");
                        }
                    }
                }
                // Focus goes back to the tree after every key-up that passes the flag check,
                // including keys that loaded nothing.
                utMainTree.Focus();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_KeyUp(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Open Database Setting Dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void  mnuDatabaseSettings_Click(object sender, EventArgs e)
        {
            // Shows the database setup dialog modally. If it ends with status Completted, the main
            // form closes; any other status leaves it open.
            try
            {
                DatabaseSetup.frmDbSetup frmDatabaseSetting1 = new DatabaseSetup.frmDbSetup(true, true);
                frmDatabaseSetting1.ShowDialog();
                if (frmDatabaseSetting1.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    // The current status changed.
                    Close();
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuDatabaseSettings_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Handles grid clicks: a right click may open the measurement menu, and a single-row click
        /// loads a matrix. A wait cursor is shown, and the finally block restores it and clears
        /// _expandingOrCollapsing on every exit path, early returns included.
        /// </summary>
        private void  ugMeasurementList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The element last entered by the mouse must have an UltraGridRow context, so
                // clicks on headers, scroll bars or empty grid space do nothing.
                if (!(ugMeasurementList.DisplayLayout.UIElement.LastElementEntered.GetContext(typeof(UltraGridRow)) is UltraGridRow ))
                {
                    // The user specfied outside of rows.
                    return;
                }

                if (ugMeasurementList.ActiveRow == null)
                {
                    // Active row is nothing.
                    return;
                }


                // The right-click menu opens only for leaf rows (no child rows) in one of the
                // listed bands, at the click position.
                if (e.Button == MouseButtons.Right)
                {

                    //Only trend data can be deleted.
                        if (ugMeasurementList.ActiveRow.HasChild() == false &&
                        ( ugMeasurementList.ActiveRow.Band.Key.Equals("ExtMeasureViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("AcceleroDynamicMeasureViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("BasicFullMeasureViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("BasicFullHumidityViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("BasicFullAcceleroViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("RPMFullViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("MFLFullViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("TemperatureFullViewList") ||
                        ugMeasurementList.ActiveRow.Band.Key.Equals("LubeStaticFullMeasureViewList")))
                    {
                        cntMeasure.Show(ugMeasurementList, e.Location );
                    }
                }
                else
                {
                    // Any other button acts only when exactly one row is selected; with several or
                    // none selected, the click loads nothing.
                    if (ugMeasurementList.Selected.Rows.Count == 1)
                    {
                        // A top-level row loads the matrix for its CategoryID string. While
                        // _expandingOrCollapsing is set, nothing loads, and the finally block
                        // clears the flag so the next click behaves normally.
                        if (ugMeasurementList.ActiveRow.HasParent() == false && _expandingOrCollapsing == false)
                        {
                            LoadMatrix(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString());
                            ugMeasurementList.Focus();        
                        }
                        else if (ugMeasurementList.Selected.Rows[0].Band.Key.Equals("ExtMeasureViewList") ||
                            ugMeasurementList.Selected.Rows[0].Band.Key.Equals("AcceleroDynamicMeasureViewList"))
                        {
                            // Both IDs are read as cell text and converted; a null cell value or
                            // non-numeric text throws and is reported by the catch.
                            int categoryID = Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString());
                            int measurementId = Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString());

                            // If the live tile view is open and its dynamic measurement node has
                            // this category, the measurement loads there; otherwise LoadMatrix
                            // opens it. For example, with categoryID 12, a tile view NodeID of 12
                            // gives LoadDynamic(12, measurementId, 1), and a NodeID of 7 gives
                            // LoadMatrix(12, measurementId).
                            if (_LiveTileViewForm != null && _LiveTileViewForm.DynamicMeasurementNode != null &&
                                _LiveTileViewForm.DynamicMeasurementNode.NodeID == categoryID)
                            {
                                _LiveTileViewForm.LoadDynamic(categoryID, measurementId, 1);
                            }
                            else
                            {
                                LoadMatrix(categoryID, measurementId);
                            }

                            ugMeasurementList.Focus(); 

                        }

                    }
                }
                return;
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_MouseClick(object sender, MouseEventArgs e)");
                return;
            }
            finally
            {
                _expandingOrCollapsing = false;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// For leaf rows in the five listed bands, reads the row's CategoryID and MeasurementID and
        /// builds a MeasurementBusinessLogic for the category. An empty or non-numeric cell makes
        /// the conversion throw, which is reported for that row without stopping grid
        /// initialization.
        /// </summary>
        private void ugMeasurementList_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                if (e.Row.Band.Key.Equals("BasicFullAcceleroViewList") ||
                    e.Row.Band.Key.Equals("BasicFullHumidityViewList") ||
                    e.Row.Band.Key.Equals("BasicMeasureNonUltraSonicViewList") ||
                    e.Row.Band.Key.Equals("BasicFullMeasureViewList") ||
                    e.Row.Band.Key.Equals("LubeStaticFullMeasureViewList") 
                    )
                {
                    if (e.Row.HasChild() == false)
                    {
                        // column category id.
                        UltraGridColumn ugcColumnCategoryID = e.Row.Band.Columns["CategoryID"];

                        // mal category id.
                        int iMalCategoryId = Convert.ToInt32(e.Row.GetCellValue(ugcColumnCategoryID).ToString());
                        MeasurementBusinessLogic clsMeasurement = new MeasurementBusinessLogic(iMalCategoryId);

                        // column measurement id.
                        UltraGridColumn ugcColumnMeasurementID = e.Row.Band.Columns["MeasurementID"];

                        // measurement id.
                        int temp2 = Convert.ToInt32(e.Row.GetCellValue(ugcColumnMeasurementID).ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)");
            }
        }

        private void  databaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Backup requires the current user to have Write rights; without them the menu
                // click silently does nothing.
                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write) == false)
                {
                    // No permission.
                    return;
                }
                frmEntDatabase frmEntDatabase = new frmEntDatabase(BacResBusinessLogic.OperationModes.Backup);
                frmEntDatabase.ShowDialog();
                // The completion message is shown only when the backup dialog reports Completted;
                // a cancelled or failed dialog shows nothing here.
                if (frmEntDatabase.GetCurrentStatus == BLShared.UIStatus.Completted)
                {
                    //Backup was completed.
                    string sMessage = _ResManager.GetString("z_msgfullbackup", BLShared.CurrentUICulture);

                    string title = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);

                    MessageBox.Show(sMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "databaseToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void  databaseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Restore requires Write rights and then a Yes answer to a confirmation before the
                // dialog opens.
                if (LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write) == false)
                {
                    // No permission.
                    return;
                }

                // The resource text stores line breaks as a literal backslash-n sequence, which
                // Replace turns into real newlines for the message box.
                string sMessage = _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n");
                string title = _ResManager.GetString("String4", BLShared.CurrentUICulture);

                if (MessageBox.Show(sMessage, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    frmEntDatabase frmEntDatabase = new frmEntDatabase(BacResBusinessLogic.OperationModes.Restore);
                    frmEntDatabase.ShowDialog();

                    if (frmEntDatabase.GetCurrentStatus == BLShared.UIStatus.Completted)
                    {
                        sMessage = _ResManager.GetString("z_msgrestorefull", BLShared.CurrentUICulture);

                        title = _ResManager.GetString("z_capcomplete", BLShared.CurrentUICulture);

                        MessageBox.Show(sMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // After a completed restore and its message, Application.Exit ends the
                        // whole application rather than returning to the main form.
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "databaseToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }

        private void  mnuExpandAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Expand All acts on the active node's subtree only, and with no active node the
                // command does nothing.
                if (utMainTree.ActiveNode == null)
                {
                    return;
                }
                utMainTree.ActiveNode.ExpandAll();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuExpandAll_Click(object sender, EventArgs e)");
            }
        }

        private void  mnuCollapseAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Collapse All acts on the active node's subtree only, and with no active node the
                // command does nothing.
                if (utMainTree.ActiveNode == null)
                {
                    return;
                }
                utMainTree.ActiveNode.CollapseAll();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuCollapseAll_Click(object sender, EventArgs e)");
            }
        }

        #region Grid Control for Favorite Pane
        private void ugMeasurementList_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Setting both active-row colors to Color.Empty gives the active row no colors of its
            // own, so it is drawn with the row's other appearances.
            e.Layout.Override.ActiveRowAppearance.BackColor = Color.Empty;
            e.Layout.Override.ActiveRowAppearance.ForeColor = Color.Empty;

        }
        #endregion

        /// <summary>
        /// Keyboard counterpart of the grid click handler: navigation keys reload a top-band leaf
        /// row, load the matrix of a top-level category row, or load a dynamic measurement row, all
        /// only when exactly one row is selected.
        /// </summary>
        private void  ugMeasurementList_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (ugMeasurementList.ActiveRow == null)
                {
                    // do nothing.
                    return;
                }

                if (ugMeasurementList.Selected.Rows.Count == 1)
                {
                    // In band 0, a leaf row hit by a navigation key has its data reloaded from the
                    // data source. The true argument has the grid raise InitializeRow again for
                    // it.
                    if (ugMeasurementList.Selected.Rows[0].Band.Index == 0)
                    {
                        if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                            e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Prior ||
                            e.KeyCode == Keys.Next || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                        {
                            if (ugMeasurementList.Selected.Rows[0].HasChild() == false)
                            {
                                ugMeasurementList.Selected.Rows[0].Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.ReloadData, true);
                            }
                        }
                    }

                    // Unlike the click handler, top-level rows here ignore _expandingOrCollapsing,
                    // so every navigation key reloads the category matrix.
                    if (ugMeasurementList.Selected.Rows[0].HasParent() == false)
                    {
                        
                        if (e.KeyCode != Keys.Return &&
                            (e.KeyCode == Keys.Back || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                            e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Prior ||
                            e.KeyCode == Keys.Next || e.KeyCode == Keys.Home || e.KeyCode == Keys.End))
                        {
                            LoadMatrix(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString());
                            ugMeasurementList.Focus(); 
                           
                        }
                    }
                    else if (ugMeasurementList.Selected.Rows[0].Band.Key.Equals("ExtMeasureViewList") ||
                            ugMeasurementList.Selected.Rows[0].Band.Key.Equals("AcceleroDynamicMeasureViewList"))
                    {
                        if (e.KeyCode != Keys.Return)
                        {
                            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down ||
                                e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Prior ||
                                e.KeyCode == Keys.Next || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                            {
                                int categoryID = Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString());
                                int measurementId = Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString());

                                // This uses the same routing as a click: the live tile view takes
                                // the load only when its dynamic node ID equals the row's category
                                // ID, otherwise LoadMatrix opens it.
                                if (_LiveTileViewForm != null && _LiveTileViewForm.DynamicMeasurementNode != null &&
                                    _LiveTileViewForm.DynamicMeasurementNode.NodeID == categoryID)
                                {
                                    _LiveTileViewForm.LoadDynamic(categoryID, measurementId, 1);
                                }
                                else
                                {
                                    LoadMatrix(categoryID, measurementId);
                                }
                                
                                ugMeasurementList.Focus();

                            }
                           
                        }
                    }

                    
                }
                
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_KeyUp(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// Each time the measurement menu opens, Edit is shown and Delete is hidden; the grid's
        /// Delete key still reaches MeasureDelete through the KeyDown handler.
        /// </summary>
        private void  cntMeasure_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            cntMeasureEdit.Visible = true;
            cntMeasureDelete.Visible = false;
        }

        /// <summary>
        /// Delete and Ctrl+E act only on leaf rows that have a MeasurementID cell, so category rows
        /// and rows with children ignore them.
        /// </summary>
        private void  ugMeasurementList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (ugMeasurementList.ActiveRow == null)
                {
                    // do nothing.
                    return;
                }
                if (ugMeasurementList.ActiveRow.HasChild() == false &&
                        ugMeasurementList.ActiveRow.Cells.Exists("MeasurementID"))
                {

                    if (e.KeyCode == Keys.Delete)
                    {
                        MeasureDelete();
                    }
                    else if (e.Control && e.KeyCode == Keys.E)
                    {
                        MeasureEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        private void utMainTree_AfterExpand(object sender, NodeEventArgs e)
        {
            try
            {
                // _ExpandedList holds the keys of expanded tree nodes. The Contains check keeps a
                // key from being added twice when a node is expanded again.
                if (!_ExpandedList.Contains(e.TreeNode.Key))
                {
                    _ExpandedList.Add(e.TreeNode.Key);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_AfterExpand(object sender, NodeEventArgs e)");
            }
        }

        private void utMainTree_AfterCollapse(object sender, NodeEventArgs e)
        {
            try
            {
                // Collapsing removes the node's key, so _ExpandedList lists only nodes last seen
                // expanded.
                if (_ExpandedList.Contains(e.TreeNode.Key))
                {
                    _ExpandedList.Remove(e.TreeNode.Key);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_AfterCollapse(object sender, NodeEventArgs e)");
            }
        }

        private void utMainTree_SelectionDragStart(object sender, EventArgs e)
        {
            try
            {
                // The drag flags are set before the root check, so DragOver knows this is a
                // tree-node drag rather than a measurement drag.
                _MeasurementDrag = false;
                _TreeNodeDrag = true;

                // Root-level nodes never start a drag. A null ActiveNode throws here and is
                // reported by the catch.
                if (utMainTree.ActiveNode.IsRootLevelNode)
                {
                    return;
                }

                _DragNodeID = Convert.ToInt32(utMainTree.ActiveNode.Key);

                // DoDragDrop runs until the drop or cancel finishes, with the dragged node's ID
                // kept in _DragNodeID for DragOver to check.
                utMainTree.DoDragDrop(utMainTree.ActiveNode, DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_SelectionDragStart(object sender, EventArgs e)");
            }
        }

        private void utMainTree_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // The effect starts as None, so the cursor shows no drop unless a check below
                // allows it, including when the pointer is over no node or an exception occurs.
                e.Effect = DragDropEffects.None;

                // Get the tree node at the current mouse pointer location.
                UltraTreeNode dragNode = utMainTree.GetNodeFromPoint(utMainTree.PointToClient(new Point(e.X, e.Y)));

                if (dragNode != null)
                {
                    // The hovered node is selected to show the drop target under the pointer.
                    dragNode.Selected = true;

                    // A measurement drag is checked first. If both flags were set,
                    // IsPossibleToDrop would decide with _DragCategoryID and the node check would
                    // be skipped.
                    if (_MeasurementDrag)
                    {
                        if (IsPossibleToDrop(Convert.ToInt32(dragNode.Key), Convert.ToInt32(_DragCategoryID)))
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                    else if (_TreeNodeDrag)
                    {
                        // A node drag is allowed only if IsPossibleToDropNode accepts the hovered
                        // node's ID as target for the dragged node's ID; otherwise the effect
                        // stays None.
                        if (IsPossibleToDropNode(Convert.ToInt32(dragNode.Key), Convert.ToInt32(_DragNodeID)))
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_DragOver(object sender, DragEventArgs e)");
            }
        }
    }
}
