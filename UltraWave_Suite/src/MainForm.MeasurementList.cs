/*
 * Fills the measurement grid for the active tree node and sets which child-band columns are
 * visible from the stored measurement parameters. LoadMeasurements fetches the list for the active
 * node's integer key and binds it. It then calls ShowHideMeasurementColumns, expands rows, hides
 * rows whose category node is invisible, and re-expands rows recorded in _MeasureExpandedList. A
 * left click on a tree node loads data only when the node differs from the last loaded one; a
 * right click activates the node and opens the context menu. The filter panel opens from Ctrl+F or
 * the Filter explorer-bar item, and each change to its text goes to FilterMeasurementList. Every
 * handler here reports exceptions through DisplayException, labelled with its own name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Reports;

using UltraWave_Suite.Measurement;




using Infragistics.Win.UltraWinExplorerBar;
using ValueList = Infragistics.Win.ValueList;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Linq;
namespace UltraWave_Suite
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Sets column visibility on the grid's child bands from the saved measurement parameters.
        /// Each band key has its own limit-type and limit-list pair. "Selected" shows only the
        /// columns whose keys the list contains and hides the rest. "All" shows every column except
        /// MeasurementID and CategoryID. Any other limit type, and any band key not named below,
        /// leaves the columns exactly as they were.
        /// </summary>
        private void ShowHideMeasurementColumns()
        {
            try
            {
                // Parameters are read fresh on every call, so changes saved through
                // frmMesParameter show up the next time LoadMeasurements runs.
                MesParaBusinessLogic objMesBL = new MesParaBusinessLogic();
                MeasurementParameter.MeasurementParameter objMesPara = objMesBL.RetrieveMeasurementParameter();
                // Starts at index 1, so the top-level band 0 is never touched here;
                // LoadMeasurements sets band 0's CategoryName column itself.
                for (int i = 1; i < ugMeasurementList.DisplayLayout.Bands.Count; i++)
                {
                    if (ugMeasurementList.DisplayLayout.Bands[i].Key == "BasicFullMeasureViewList")
                    {
                        // Selected mode: a column stays visible only when IndexOf finds its key in
                        // the limit (result >= 0). For example, a column keyed "Value" is shown if
                        // the limit yields a non-negative index for "Value", and hidden if the
                        // result is -1.
                        if (objMesPara.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.StaticUSColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.StaticUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }
                    }                    
                    else if (ugMeasurementList.DisplayLayout.Bands[i].Key == "BasicFullAcceleroViewList")
                    {
                        if (objMesPara.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.StaticVibrationColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.StaticVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }

                    }
                    else if (ugMeasurementList.DisplayLayout.Bands[i].Key == "BasicFullHumidityViewList")
                    {
                        if (objMesPara.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.StaticHumidityColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.StaticHumidityColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }

                    }
                    else if (ugMeasurementList.DisplayLayout.Bands[i].Key == "RPMFullViewList")
                    {
                        if (objMesPara.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.RPMColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.RPMColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }
                    }
                    else if (ugMeasurementList.DisplayLayout.Bands[i].Key == "MFLFullViewList")
                    {
                        if (objMesPara.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.MFLColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.MFLColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }
                    }
                    else if (ugMeasurementList.DisplayLayout.Bands[i].Key == "TemperatureFullViewList")
                    {
                        if (objMesPara.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.TemperatureColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.TemperatureColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }
                    }
                    else if (ugMeasurementList.DisplayLayout.Bands[i].Key == "ExtMeasureViewList")
                    {
                        if (objMesPara.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.DynamicUSColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.DynamicUSColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }
                    }
                    else if (ugMeasurementList.DisplayLayout.Bands[i].Key == "AcceleroDynamicMeasureViewList")
                    {
                        if (objMesPara.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.DynamicVibrationColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.DynamicVibrationColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }
                    }
                    // This band check is a separate if rather than part of the else-if chain, so
                    // it is tested for every band. Band keys are distinct strings, so a band can
                    // match only one branch.
                    if (ugMeasurementList.DisplayLayout.Bands[i].Key == "LubeStaticFullMeasureViewList")
                    {
                        if (objMesPara.StaticLubeColumnLimitType == MesParaBusinessLogic.ColumnLimits.Selected)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (objMesPara.StaticLubeColumnLimit.IndexOf(ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key) >= 0)
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                            }
                        }
                        else if (objMesPara.StaticLubeColumnLimitType == MesParaBusinessLogic.ColumnLimits.All)
                        {
                            for (int j = 0; j < ugMeasurementList.DisplayLayout.Bands[i].Columns.Count; j++)
                            {
                                if (ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "MeasurementID" ||
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Key == "CategoryID")
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = true;
                                else
                                    ugMeasurementList.DisplayLayout.Bands[i].Columns[j].Hidden = false;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure, such as a limit list that was never loaded, stops the loop partway
                // through. Bands already processed keep their new visibility.
                DisplayException(Ex, "ShowHideMeasurementColumns()");
            }
        }
        /// <summary>
        /// Rebinds the grid to the active tree node's measurements, then restores the view state.
        /// The steps are column visibility, automatic expansion for leaf nodes, hiding rows for
        /// invisible categories, and re-expanding remembered rows. The order matters because column
        /// and row settings apply only to rows and columns that exist after binding.
        /// </summary>
        private void LoadMeasurements()
        {
            try
            {
                // With no active node there is no key to load, so the grid keeps whatever it
                // showed before.
                if (utMainTree.ActiveNode == null)
                    return;
                ugMeasurementList.Visible = true;
                // Closing the filter whenever the list reloads keeps old filter text from staying
                // on screen over a different node's data. When the box held text, clearing it
                // raises txtDavFilter_TextChanged with an empty string.
                if (pDavFilter.Visible == true)
                {
                    txtDavFilter.Text = string.Empty;
                    pDavFilter.Visible = false;
                }
                // Painting and row synchronization are suspended during the bind. The finally
                // block resumes both even if retrieval or binding throws; without it the grid
                // would stay frozen. The exception itself still reaches the outer catch.
                ugMeasurementList.BeginUpdate();
                ugMeasurementList.SuspendRowSynchronization();
                try
                {
                    // The tree node key must be an integer string. Convert.ToInt32 throws on
                    // anything else, and that is reported through the outer catch.
                    List<Views.Measurement.MeasurementView> measurementList = MeasurementBusinessLogic.RetrieveAllMeasurementViewsWithoutReadings(Convert.ToInt32(utMainTree.ActiveNode.Key));
                    ugMeasurementList.SetDataBinding(measurementList, null, true);
                }
                finally
                {
                    ugMeasurementList.ResumeRowSynchronization();
                    ugMeasurementList.EndUpdate();
                }
                // Runs after binding because the CategoryName column exists only once data is
                // bound. Band 0 is not covered by ShowHideMeasurementColumns, so it is set here.
                ugMeasurementList.DisplayLayout.Bands[0].Columns["CategoryName"].Hidden = false;
                ShowHideMeasurementColumns();
                // Only a node with no child nodes gets all rows expanded. _MeasureAutoExpand is
                // true just for the duration of ExpandAll and is reset straight after.
                if (utMainTree.ActiveNode.Nodes.Count == 0)
                {
                    _MeasureAutoExpand = true;
                    ugMeasurementList.Rows.ExpandAll(false);
                    _MeasureAutoExpand = false;
                }
                // Walks the top-level rows. A row is hidden when its CategoryID names a tree node
                // that exists but is not visible. Rows with an empty key, or with no matching
                // node, stay shown.
                for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                {
                    string activeNodeKey = ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString();
                    if (activeNodeKey != string.Empty)
                    {
                        UltraTreeNode activeNode = utMainTree.GetNodeByKey(activeNodeKey);
                        if (activeNode != null)
                            if (!activeNode.Visible) ugMeasurementList.Rows[i].Hidden = true;
                    }
                    // Restores expansion from _MeasureExpandedList, matched by CategoryID text.
                    // For example, if the list holds "12", a collapsed row with CategoryID 12 is
                    // expanded. Rows already expanded are left alone.
                    if (_MeasureExpandedList.Contains(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString()) && !ugMeasurementList.Rows[i].Expanded)
                        ugMeasurementList.Rows[i].Expanded = true;
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadMeasurements()");
            }
        }
        
        /// <summary>
        /// Handles tree clicks. A right click on a node activates it and opens the context menu.
        /// Other clicks load the node's data, or only its matrix when it is already the loaded
        /// node. Clicks that land on no node are ignored.
        /// </summary>
        private void utMainTree_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                UltraTreeNode activeNode = utMainTree.GetNodeFromPoint(e.Location);
                if (activeNode == null) return;
                if (e.Button.Equals(MouseButtons.Right))
                {
                    // Select and Show the context menu strip
                    activeNode.Selected = true;
                    // The clicked node is made active before the menu is prepared and shown. This
                    // means ShowTreeMenuItem and the menu see the clicked node rather than the
                    // previously active one.
                    utMainTree.ActiveNode = activeNode;
                    
                    ShowTreeMenuItem();
                    cntTreeView.Show(utMainTree, e.Location, ToolStripDropDownDirection.BelowRight);
                }
                else
                {
                    // _ActiveNodeKey holds the key of the node whose data was last loaded.
                    // Clicking that same node again only reloads the matrix and returns focus to
                    // the tree, skipping the full data load.
                    if (_ActiveNodeKey == Convert.ToInt32(utMainTree.ActiveNode.Key))
                    {
                        LoadMatrix(activeNode.Key);
                        this.utMainTree.Focus();
                        return;
                    }
                    // The key is recorded before loading. If LoadDataForSelectedNode then throws,
                    // a second click on the same node takes the matrix-only branch above instead
                    // of retrying the full load.
                    _ActiveNodeKey = Convert.ToInt32(utMainTree.ActiveNode.Key);
                    try
                    {
                        DateTime begin = DateTime.Now;
                        LoadDataForSelectedNode(utMainTree.ActiveNode);
                        double end = (DateTime.Now.Subtract(begin)).TotalSeconds;
                    }
                    catch (Exception ex)
                    {
                        // The inner catch reports a load failure and returns normally, so the
                        // outer catch sees only failures in the click handling itself.
                        DisplayException(ex, "utMainTree_AfterActivate(object sender, NodeEventArgs e)");
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utMainTree_MouseClick(object sender, MouseEventArgs e)");
            }
        }
        /// <summary>
        /// Filters the grid on each text change. The text is trimmed first, so "  abc " filters on
        /// "abc". Nothing happens while no tree node is active.
        /// </summary>
        private void txtDavFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null) return;
                FilterMeasurementList(txtDavFilter.Text.Trim());
            }
            catch (Exception Ex)
            {
                DisplayException(Ex, "txtDavFilter_TextChanged(object sender, EventArgs e)");
            }
        }
        private void utBottomPane_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+F opens the filter only when a tree node is active and the measurements tab
                // is selected. In any other state the key press is ignored here.
                if ((utMainTree.ActiveNode != null && e.KeyCode == Keys.F && e.Control && utBottomPane.SelectedTab.Key.Equals("tpMeasurements")))
                {
                    pDavFilter.Visible = true;
                    txtDavFilter.Focus();
                }
            }
            catch (Exception Ex)
            {
                DisplayException(Ex, "utBottomPane_KeyDown(object sender, KeyEventArgs e)");
            }
        }
        /// <summary>
        /// Explorer-bar items on the bottom pane. Filter requires Read rights and opens the filter
        /// panel. Parameters requires Write rights and opens the column-limit dialog. Any other
        /// item key does nothing, and nothing is done without an active tree node.
        /// </summary>
        private void ueBottomPaneGroup_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;
                List<string> selectedIDs = new List<string>();
                switch (e.Item.Key)
                {
                    case "kFilter":
                        // When the user lacks the right, the handler returns without opening
                        // anything. AllowToProceed decides, and any message to the user is left to
                        // it.
                        if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Read))
                        {
                            return;
                        }
                        pDavFilter.Visible = true;
                        txtDavFilter.Focus();
                        break;
                    case "kParameters":
                        if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                        {
                            return;
                        }
                        // The dialog is modal, so CurrentStatus is read only after it closes.
                        frmMesParameter objMesPara = new frmMesParameter();
                        objMesPara.ShowDialog();
                        // The grid is reloaded only when the dialog reports completion.
                        // LoadMeasurements calls ShowHideMeasurementColumns, which re-reads the
                        // parameters, so newly saved column limits take effect. A cancelled dialog
                        // leaves the grid untouched.
                        if (objMesPara.CurrentStatus == BLShared.UIStatus.Completted)
                        {
                            LoadMeasurements();
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                DisplayException(Ex, "ueBottomPaneGroup_ItemClick(object sender, ItemEventArgs e)");
            }
        }
        private void cmdCloseFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Hiding the panel does not clear txtDavFilter. Its text stays until
                // LoadMeasurements clears it on the next reload. Focus returns to the bottom pane
                // so Ctrl+F can reopen the filter.
                pDavFilter.Visible = false;
                utBottomPane.Focus();
            }
            catch (Exception Ex)
            {
                DisplayException(Ex, "cmdCloseFilter_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Records the activated row in _ActiveMeasure. A top-level row gives just its CategoryID.
        /// A child row gives "CategoryID,MeasurementID"; for example, category 7 and measurement 42
        /// give "7,42". Child rows must therefore carry both columns.
        /// </summary>
        private void ugMeasurementList_AfterRowActivate(object sender, EventArgs e)
        {
            try
            {
                // Concatenating a single-element array gives that element's string unchanged, so
                // this is simply the row's CategoryID text.
                _ActiveMeasure = String.Concat(new string[]
                    {
                        ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString()
                    });
                // HasParent is true only for rows in a child band. These are the only rows where a
                // MeasurementID is appended.
                if (ugMeasurementList.ActiveRow.HasParent())
                {
                    _ActiveMeasure = _ActiveMeasure + "," + ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ugMeasurementList_AfterRowActivate(object sender, EventArgs e)");
            }
        }
    }
}
