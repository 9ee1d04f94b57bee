/*
 * Handles the main window's menu and context-menu actions. These include deleting measurements
 * from the measurement grid, opening the about, settings, import and export dialogs, filtering the
 * grid by keyword and showing or closing docked panes. Most handlers first check the current
 * user's rights with Login.LoginUserManager.AllowToProceed and then show a modal dialog. They
 * refresh the tree and views only when the dialog reports completion or a setting read before and
 * after it has changed. Each handler catches its own exceptions and passes them to
 * DisplayException with its name, except SetDoubleBuffered, which logs and shows the error itself.
 * The pane menu items and the dock manager's PaneHidden event together keep the menu check marks
 * in step with which panes are open.
 */
#region Import NameSpace Section

using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

// Ultra WIN Controls
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;

// Measurement Views declaration
using UltraWave_Suite.Views.TreeView;

// Device Communication Devices
using UltraWave_Suite.Device;

// Report Data

// Report Generation Engine

using Log = UltraWave_Suite.Log;

#endregion

#region Comments

////***************************************************
////* MainForm.cs
////* 
////* This is the Main Form window for the application
////* This form window will create an instance of every 
////* views required to perform the desired application
////* operation.
////* 
////* Created  - 02/17/2010
////* Modified - 02/17/2010
////***************************************************

#endregion

namespace UltraWave_Suite
{
    public partial class MainForm 
    {
        #region Methods

        /// <summary>
        /// Deletes the measurement rows selected in ugMeasurementList, then refreshes every
        /// category they belonged to. One selected row goes through DeleteMeasurement with no
        /// prompt in this method. Several rows are confirmed once here and then deleted one by one
        /// with DeleteMeasurementWithoutConfirmation. IsDeleted becomes true if any single delete
        /// succeeds, and only then are the views, tree icons, grid and matrix reloaded.
        /// </summary>
        private void MeasureDelete()
        {
            #region This Method
            /////***************************************************
            /////*
            ////* Name: MeasureDelete()
            ////* 
            ////* Description:
            ////* To Delete Measurement
            ////* 
            ////* Parameter: None
            ////*
            ////* Returns: None
            ////*
            ////* Calling Method: cntMeasureDelete_Click
            ////* Calls Method:
            ////* 
            ////* Change History
            ////* Created  - 17/03/2010
            ////* Modified - 17/03/2010
            ////***************************************************
            #endregion

            try
            {
                // Without an active row there is nothing to delete, and returning here also keeps
                // the cell reads below from running on a null row.
                if (ugMeasurementList.ActiveRow == null) return;
                #region Check Login Right
                // Deleting needs the Write right; when it is refused the method returns without
                // changing anything.
                if (!Login.LoginUserManager.AllowToProceed(Base_Classes.BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                {
                    return;
                }
                #endregion
                int LocationID = Convert.ToInt32(utMainTree.ActiveNode.Key);
                // The business logic object is built for the active row's category, but every
                // delete call below passes each selected row's own MeasurementID and CategoryID.
                int CategoryID = Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString());
                UltraWave_Suite.Measurement.MeasurementBusinessLogic objDeleteBL = new UltraWave_Suite.Measurement.MeasurementBusinessLogic(CategoryID);

                bool IsDeleted = false;
                // Each entry is "CategoryID,MeasurementID"; category 12 with measurement 305 gives
                // "12,305". Only the part before the comma is read again below.
                List<string> DeletedCategoryAndMeasurementIDs = new List<string>();
                // A single selected row is deleted directly, and its result alone decides whether
                // anything is refreshed.
                if (ugMeasurementList.Selected.Rows.Count == 1)
                {
                    DeletedCategoryAndMeasurementIDs.Add(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()) + "," + Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString()));
                    IsDeleted = objDeleteBL.DeleteMeasurement(
                       Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString()),
                       Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()));
                }
                else
                {
                    // The prompt text and caption come from the resource manager in the current UI
                    // culture. Answering No leaves IsDeleted false, so nothing is refreshed.
                    string Message = _ResManager.GetString("z_msgdeletemeasure", Base_Classes.BLShared.CurrentUICulture);
                    string Caption = _ResManager.GetString("z_capdeletemeasure", Base_Classes.BLShared.CurrentUICulture);
                    if (MessageBox.Show(Message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        for (int i = 0; i < ugMeasurementList.Selected.Rows.Count; i++)
                        {
                            // The pair is recorded before the delete call. A row whose delete
                            // fails is therefore still in the list, and its category is refreshed
                            // whenever some other row was deleted.
                            DeletedCategoryAndMeasurementIDs.Add(Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["CategoryID"].Value.ToString()) + "," + Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["MeasurementID"].Value.ToString()));
                            if (objDeleteBL.DeleteMeasurementWithoutConfirmation(
                            Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["MeasurementID"].Value.ToString()),
                            Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["CategoryID"].Value.ToString())))
                            {
                                // One successful delete among the selected rows is enough to
                                // trigger the refresh below.
                                IsDeleted = true;
                            }
                        }
                    }
                }
                // The refresh runs only after at least one deletion has succeeded.
                if (IsDeleted == true)
                {
                    char[] cSeparator = { ',' };
                    List<int> UpdatedCategory = new List<int>();
                    List<CategoryView> UpdatedCategoryNode = new List<CategoryView>();
                    // This collects each category once, in the order first seen. The pairs
                    // "12,305", "12,306" and "14,40" refresh category 12 and then category 14,
                    // each a single time.
                    for (int i = 0; i < DeletedCategoryAndMeasurementIDs.Count; i++)
                    {
                        int CategoryIDInDeletedLIst = Convert.ToInt32(DeletedCategoryAndMeasurementIDs[i].Split(cSeparator)[0]);
                        if (!UpdatedCategory.Contains(CategoryIDInDeletedLIst))
                        {
                            UpdatedCategory.Add(CategoryIDInDeletedLIst);
                            Measurement.MeasurementBusinessLogic.RefershMeasurementViews(CategoryIDInDeletedLIst);
                            // NodeBusinessLogic.TreeNodes is looked up by the category ID, and the
                            // entry is cast to CategoryView for the node ID and sensor type used
                            // below.
                            CategoryView UpdatedNode = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[CategoryIDInDeletedLIst] as CategoryView;
                            UpdatedCategoryNode.Add(UpdatedNode);
                        }
                    }
                    for (int i = 0; i < UpdatedCategoryNode.Count; i++)
                    {
                        // The on-screen tree node is found by the category's NodeID as a string
                        // key. A category with no node in the current tree is skipped.
                        Infragistics.Win.UltraWinTree.UltraTreeNode CurrentUpdatedTreeNode = utMainTree.GetNodeByKey(UpdatedCategoryNode[i].NodeID.ToString());
                        if (CurrentUpdatedTreeNode != null)
                        {
                            // A new business logic object is built per category with its sensor
                            // group type, so that the availability check below sees that
                            // category's remaining measurements.
                            UltraWave_Suite.Measurement.MeasurementBusinessLogic objMeasurementBL = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(UpdatedCategoryNode[i].NodeID), UpdatedCategoryNode[i].CategorySensor.SensorGroupType);
                            if (!objMeasurementBL.IsMeasurementAvailable())
                            {
                                // A category left with no measurements gets the empty-measure icon
                                // added to its node's right-hand images.
                                CurrentUpdatedTreeNode.RightImages.Add(SystemImage.ImageBusinessLogic.EmptyMeasureIcon.SystemImage);
                            }
                        }
                    }
                    // The grid and the matrix are reloaded only after all category icons are
                    // updated; the matrix uses the active tree node's key.
                    LoadMeasurements();
                    LoadMatrix(utMainTree.ActiveNode.Key);
                }
            }
            catch (Exception Err)
            {
               // Any exception raised here, including a cell value that does not parse as an
               // integer, is reported under this method's name.
               DisplayException(Err, "MeasureDelete()");
            }
        }

        /// <summary>
        /// Click handler for the Delete Measurement command; all of the work and the rights check
        /// happen in MeasureDelete.
        /// </summary>
        private void cntMeasureDelete_Click(object sender, EventArgs e)
        {
            #region This Method
            /////***************************************************
            /////*
            ////* Name: cntMeasureDelete_Click(object sender, EventArgs e)
            ////* 
            ////* Description:
            ////* General Event Handler for clicking Delete Measurement
            ////* 
            ////* Parameters:
            ////* object sender - Object containing the event sender
            /////* EventArgs e - Event handler
            ////*
            ////* Returns: None
            ////*
            ////* Calling Method: 
            ////* Calls Method:  MeasureDelete()
            ////* 
            ////* Change History
            ////* Created  - 17/03/2010
            ////* Modified - 17/03/2010
            ////***************************************************
            #endregion
            try
            {
                MeasureDelete();
            }
            catch (Exception Err)
            {
                DisplayException(Err, "cntMeasureDelete_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Switches on double buffering for any control by setting Control's non-public
        /// DoubleBuffered property through reflection. It is static, so on failure it loads its own
        /// ResourceManager for "UltraWave_Suite.MainStrings" instead of using the form's
        /// _ResManager, then logs the error and shows it in a message box.
        /// </summary>
        public static void SetDoubleBuffered(System.Windows.Forms.Control control)
        {
            #region This Method
            /////***************************************************
            /////* 
            ////* Name: SetDoubleBuffered(Control control)
            ////* 
            ////* Description:
            ////* To Set Double Buffer
            ////* 
            ////* Parameter: Control control
            ////*
            ////* Returns: None
            ////* 
            ////* Change History
            ////* Created  - 17/03/2010
            ////* Modified - 17/03/2010
            ////***************************************************
            #endregion
            try
            {
                // SetProperty combined with Instance and NonPublic reaches the protected setter,
                // and the single argument true turns buffering on.
                typeof(Control).InvokeMember("DoubleBuffered", BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, control, new object[] { true });
            }
            catch (Exception Err)
            {
                ResourceManager resMgr = new ResourceManager("UltraWave_Suite.MainStrings", Assembly.GetExecutingAssembly());
                string Message = resMgr.GetString("z_msgmainerror", Base_Classes.BLShared.CurrentUICulture);
                string Caption = resMgr.GetString("z_capmainerror", Base_Classes.BLShared.CurrentUICulture);
                // The log entry joins the exception message, the module name and the function
                // name, and is logged at Error level.
                Log.Instance.LogMsg(Err.Message + ": Module Name - Main Form" + " : FunctionName - SetDoubleBuffered(Control control)", Log.Level.Error);
                MessageBox.Show(Message + "\n\n" + Err.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Shows the About window modally; the handler returns once it is closed.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            try
            {
                AboutSystem Logo = new AboutSystem();
                Logo.ShowDialog();
            }
            catch (Exception Err)
            {
                DisplayException(Err, "mnuAbout_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens the default settings dialog for users with the Write right. The connector style
        /// and the temperature and velocity units are read before the dialog opens and again after
        /// it closes. Only what changed is refreshed: units rebuild the tree and reload the active
        /// node, and the connector style restyles the tree.
        /// </summary>
        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            try
            {
                #region Check the Login Right
                if (!Login.LoginUserManager.AllowToProceed(Base_Classes.BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                {
                    return;
                }
                #endregion
                UltraWave_Suite.SystemConfig.SysConfigBusinessLogic boSysConfig = new UltraWave_Suite.SystemConfig.SysConfigBusinessLogic();
                // With no layout settings loaded, the previous style counts as Default. If
                // settings exist after the dialog, any non-Default style is then applied.
                Infragistics.Win.UltraWinTree.NodeConnectorStyle PrevTreeConnectorStyle = Infragistics.Win.UltraWinTree.NodeConnectorStyle.Default;
                if (Base_Classes.BLShared.LayoutSettings != null)
                {
                    PrevTreeConnectorStyle = Base_Classes.BLShared.LayoutSettings.ConnectorStyle;
                }
                string PrevTemperatureMeasurementUnit = boSysConfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
                string PrevVelocityMeasurementUnit = boSysConfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

                UltraWave_Suite.SystemConfig.frmDefaultSettings objfrmSetting = new UltraWave_Suite.SystemConfig.frmDefaultSettings();
                // The dialog's status is not checked; changes are found only by comparing the
                // values read before and after it.
                objfrmSetting.ShowDialog();

                string CurrentTemperatureMeasurementUnit = boSysConfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
                string CurrentVelocityMeasurementUnit = boSysConfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
              

                if (PrevTemperatureMeasurementUnit != CurrentTemperatureMeasurementUnit || PrevVelocityMeasurementUnit != CurrentVelocityMeasurementUnit)
                {
                    // The active node key is copied before the tree is rebuilt, so the same node
                    // can be reloaded afterwards.
                    int? NewActiveNodeKey = _ActiveNodeKey;

                    // Refresh the tree view and all display views
                    DisplayDefaultDatabaseTree();

                    // Reload active refershed node
                    if (NewActiveNodeKey.HasValue)
                    {
                        LoadDataForSelectedNode(NewActiveNodeKey.Value);
                    }
                }
                // LayoutSettings is checked for null again after the dialog, before its connector
                // style is compared with the earlier value.
                if (UltraWave_Suite.Base_Classes.BLShared.LayoutSettings != null)
                {
                    if (PrevTreeConnectorStyle != UltraWave_Suite.Base_Classes.BLShared.LayoutSettings.ConnectorStyle)
                    {
                        // The style change and the redraw are wrapped in SuspendLayout and
                        // ResumeLayout, and Refresh forces the tree to repaint with the new
                        // connectors.
                        utMainTree.SuspendLayout();
                        utMainTree.NodeConnectorStyle = UltraWave_Suite.Base_Classes.BLShared.LayoutSettings.ConnectorStyle;
                        // Fix for 8435: Sensors does not disconnect from the sensor tree when the connector style is changed.
                        utMainTree.Refresh();
                        utMainTree.ResumeLayout();
                    }
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "toolStripMenuItem16_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens the export dialog modally. The Read right is enough, and nothing in the main
        /// window is refreshed afterwards.
        /// </summary>
        private void ExportData_GARRALIA340(object sender, EventArgs e)
        {
            try
            {
                #region Check the Login Right
                if (!Login.LoginUserManager.AllowToProceed(Base_Classes.BLShared.CurrentUser, Login.LoginUserManager.UserRights.Read))
                {
                    return;
                }
                #endregion
                Device.frmExport objExport = new Device.frmExport();
                objExport.ShowDialog();
            }
            catch (Exception Err)
            {
                DisplayException(Err, "ExportData_GARRALIA270(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Opens the import dialog for users with the Read right. Only when the dialog reports
        /// Completted is the default database reloaded and the tree rebuilt; a cancelled or failed
        /// import leaves the tree as it was.
        /// </summary>
        private void ImportData_GARRALIA340(object sender, EventArgs e)
        {
            try
            {
                #region Check the Login Right
                if (!Login.LoginUserManager.AllowToProceed(Base_Classes.BLShared.CurrentUser, Login.LoginUserManager.UserRights.Read))
                {
                    return;
                }
                #endregion
                Device.frmImport objImport = new Device.frmImport();
                objImport.ShowDialog();

                // Refresh the tree whether import is succefully done.

                if (objImport.CurrentStatus == UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted)
                {
                    // Added following line to resolve the issue that the imported location were not shown in the tree after import
                    UltraWave_Suite.Node.NodeBusinessLogic.IsRescueDBLoaded = false;
                    UltraWave_Suite.Node.NodeBusinessLogic objNodeBLL = new UltraWave_Suite.Node.NodeBusinessLogic();
                    objNodeBLL.ReloadDefaultDatabase(true);
                    
                    DisplayDefaultDatabaseTree();
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "ImportData_GARRALIA270(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// After a pane's dock state changes, the maximum size set on that pane is reset.
        /// </summary>
        private void udmDocManager_AfterDockChange(object sender, PaneEventArgs e)
        {
            try
            {
                e.Pane.ResetMaximumSize();
            }
            catch (Exception Err)
            {
                DisplayException(Err, "udmDocManager_AfterDockChange(object sender, PaneEventArgs e)");
            }
        }

        private void basicTrendingGraphToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                #region Check the Login Right
                if (!Login.LoginUserManager.AllowToProceed(Base_Classes.BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                {
                    return;
                }
                #endregion
                SystemConfig.frmGraphDefaultSettings objfrmGraphSetting = new UltraWave_Suite.SystemConfig.frmGraphDefaultSettings();
                objfrmGraphSetting.ShowDialog();
                if (objfrmGraphSetting.GetCurrentStatus == UltraWave_Suite.Base_Classes.BLShared.UIStatus.Completted)
                {
                    // Fix for 8026: Do not refresh views if user click the Cancel button.
                    utMainTree.ActiveNode = utMainTree.GetNodeByKey(utMainTree.ActiveNode.Key);
                    utMainTree.ActiveNode.Selected = true;
                    LoadDataForSelectedNode(utMainTree.ActiveNode);
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "basicTrendingGraphToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The check mark is toggled first, and the new state decides whether the "dTopPane" pane
        /// is shown or closed. The key must match the one tested in udmDocManager_PaneHidden.
        /// </summary>
        private void topPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                topPaneToolStripMenuItem.Checked = !topPaneToolStripMenuItem.Checked;
                if (topPaneToolStripMenuItem.Checked)
                {
                    udmDocManager.ControlPanes["dTopPane"].Show();
                }
                else
                {
                    udmDocManager.ControlPanes["dTopPane"].Close();
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "topPaneToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Works the same way as the top pane item, for the pane keyed "dBotPane".
        /// </summary>
        private void bottomPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                bottomPaneToolStripMenuItem.Checked = !bottomPaneToolStripMenuItem.Checked;
                if (bottomPaneToolStripMenuItem.Checked)
                {
                    udmDocManager.ControlPanes["dBotPane"].Show();
                }
                else
                {
                    udmDocManager.ControlPanes["dBotPane"].Close();
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "bottomPaneToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Works the same way as the top pane item, for the pane keyed "dRightPane".
        /// </summary>
        private void rightPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                rightPaneToolStripMenuItem.Checked = !rightPaneToolStripMenuItem.Checked;
                if (rightPaneToolStripMenuItem.Checked)
                {
                    udmDocManager.ControlPanes["dRightPane"].Show();
                }
                else
                {
                    udmDocManager.ControlPanes["dRightPane"].Close();
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "rightPaneToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// When a pane is closed through the dock manager, this clears the matching menu check mark
        /// so the next menu click reopens it. A pane that is hidden but not closed keeps its check
        /// mark.
        /// </summary>
        private void udmDocManager_PaneHidden(object sender, PaneHiddenEventArgs e)
        {
            try
            {
                if (e.Pane.Closed)
                {
                    if (e.Pane.Key.ToString() == "dTopPane")
                    {
                        topPaneToolStripMenuItem.Checked = false;
                    }
                    else if (e.Pane.Key.ToString() == "dBotPane")
                    {
                        bottomPaneToolStripMenuItem.Checked = false;
                    }
                    else if (e.Pane.Key.ToString() == "dRightPane")
                    {
                        rightPaneToolStripMenuItem.Checked = false;
                    }
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "udmDocManager_PaneHidden(object sender, PaneHiddenEventArgs e)");
            }
        }

        /// <summary>
        /// Hides every grid row whose CategoryName does not contain all the keywords returned by
        /// GetFilterKeywords. The match is case-sensitive: with keywords "Pump" and "A", "Pump A1"
        /// stays visible and "pump A1" is hidden. An empty keyword list leaves every row visible.
        /// </summary>
        private void FilterMeasurementList(string FilterKey)
        {
            try
            {
                List<string> Keywords = UltraWave_Suite.Base_Classes.BLShared.GetFilterKeywords(FilterKey);

                for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                {
                    bool MatchAllKeywords = true;
                    if (Keywords.Count > 0)
                    {
                        for (int j = 0; j < Keywords.Count; j++)
                        {
                            // A row fails on its first missing keyword, and the loop stops
                            // checking the rest for that row.
                            if (!ugMeasurementList.Rows[i].Cells["CategoryName"].Value.ToString().Contains(Keywords[j]))
                            {
                                MatchAllKeywords = false;
                                break;
                            }
                        }
                    }
                    if (MatchAllKeywords)
                    {
                        ugMeasurementList.Rows[i].Hidden = false;
                    }
                    else
                    {
                        ugMeasurementList.Rows[i].Hidden = true;
                    }
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "FilterMeasurementList(string FilterKey)");
            }
        }

        /// <summary>
        /// When a tab is about to be shown, its tooltip is set from its form's Tag. When
        /// IsQuickView is set, the tab is also repositioned within its own tab group, relative to
        /// the group's first displayed tab with MdiTabPosition.Last. IsQuickView is then cleared,
        /// even when there are no tab groups, so only the next displayed tab is moved.
        /// </summary>
        private void utmMidiManager_TabDisplaying(object sender, Infragistics.Win.UltraWinTabbedMdi.MdiTabEventArgs e)
        {
            try
            {
                if (e.Tab.Form.Tag != null)
                {
                    e.Tab.ToolTip = e.Tab.Form.Tag.ToString();
                }
                if (IsQuickView)
                {
                    if (this.utmMidiManager.TabGroups.Count > 0)
                    {
                        e.Tab.Reposition(this.utmMidiManager.TabGroups[e.Tab.TabGroup.Index].FirstDisplayedTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Last);
                    }
                    IsQuickView = false;
                }
            }
            catch (Exception Err)
            {
                DisplayException(Err, "utmMidiManager_TabDisplaying(object sender, Infragistics.Win.UltraWinTabbedMdi.MdiTabEventArgs e)");
            }
        }
    }
}
