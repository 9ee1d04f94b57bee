/*
 * Keeps the measurement grid and the main tree in step with the node and measurement data held by
 * the business logic, saves the form's layout, and runs the software and database update checks.
 * Tree changes come in through AddTreeNode, EditTreeNode and DeleteNode, which read views from
 * NodeBusinessLogic.TreeNodes, change the UltraTree, and then call a LoadDataForSelectedNode
 * overload to reload the views that depend on the active node. Expanded grid categories are kept
 * in _MeasureExpandedList, which SaveCurrentUIView stores with the other expanded lists and the
 * selected tabs. Update checks go through UASUpdateExist and lead either to a dialog from the menu
 * or to a desktop alert; ShowPopupNew records m_popupType so desktopAlert_LinkClicked knows which
 * action to run. A finished database server tool download ends in OnUpdateDatabaseServerDownload,
 * which can start the setup elevated, stop other matching processes and exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Base_Classes.XML;
using UltraWave_Suite.Base_Forms;
using UltraWave_Suite.Device.Update;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.UASUpdate;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite
{
	/// <summary>
	/// This .NET form is the main container for the Ultranalysis Suite 3 and manages the main UI.
	/// </summary>
	/// <remarks>
	/// This form contains the different Windows Forms user controls and handles the main events.
	/// </remarks>
	public partial class MainForm : Form
    {
        /// <summary>
        /// Restores the grid selection from strings of the form "CategoryID" or
        /// "CategoryID,MeasurementID", and Active names the one row that becomes ActiveRow. An
        /// entry with a measurement part expands its category and selects the matching child row.
        /// An entry with only a category selects the category row. Example: Selected ["4,17","9"]
        /// with Active "4,17" selects measurement 17 under category 4 and makes it active, then
        /// selects category row 9. An empty Active skips everything, even when Selected is not
        /// empty.
        /// </summary>
        private void SelectMeasurement(List<string> Selected, string Active)
		{
			try
			{
				if ((Active != string.Empty))
				{
					int? iActiveCategoryID = null;
					int? iActiveMeasurementID = null;
					char[] delimiterChar = { ',' };
					string[] sActiveSplitted = Active.Split(delimiterChar);
					if ((sActiveSplitted.Length > 0))
					{
						// Convert.ToInt32 throws on text that is not numeric, and the catch below
						// then ends the whole restore, leaving any rows already selected as they
						// are.
						iActiveCategoryID = Convert.ToInt32(sActiveSplitted[0]);
					}

					if ((sActiveSplitted.Length > 1))
					{
						iActiveMeasurementID = Convert.ToInt32(sActiveSplitted[1]);
					}

					for (int i = 0; (i < Selected.Count); i++)
					{
						int? iCategoryID = null;
						int? iMeasurementID = null;
						string[] sSelectedSplitted = Selected[i].Split(delimiterChar);
						if ((sSelectedSplitted.Length > 0))
						{
							iCategoryID = Convert.ToInt32(sSelectedSplitted[0]);
						}

						if ((sSelectedSplitted.Length > 1))
						{
							iMeasurementID = Convert.ToInt32(sSelectedSplitted[1]);
						}

						for (int j = 0; (j < ugMeasurementList.Rows.Count); j++)
						{
							// The comparison is done on strings, so a null nullable ID prints as
							// an empty string and never matches a cell value.
							if (((ugMeasurementList.Rows[j].Cells["CategoryID"].Value).ToString() == iCategoryID.ToString()) && (iMeasurementID.HasValue))
							{
								// Every child band of the matching category row is searched by its
								// MeasurementID cell, and the parent row is expanded before the
								// child is selected.
								for (int k = 0; (k < ugMeasurementList.Rows[j].ChildBands.Count); k++)
								{
									for (int l = 0; (l < ugMeasurementList.Rows[j].ChildBands[k].Rows.Count); l++)
									{
										if (ugMeasurementList.Rows[j].ChildBands[k].Rows[l].Cells["MeasurementID"].Value.ToString() == iMeasurementID.ToString())
										{
											ugMeasurementList.Rows[j].Expanded = true;
											ugMeasurementList.Rows[j].ChildBands[k].Rows[l].Selected = true;
											// ActiveRow is set only when both category and
											// measurement match Active; if Active has no
											// measurement part, its ID prints as empty and never
											// matches here.
											if (ugMeasurementList.Rows[j].Cells["CategoryID"].Value.ToString() == iActiveCategoryID.ToString() && ugMeasurementList.Rows[j].ChildBands[k].Rows[l].Cells["MeasurementID"].Value.ToString() == iActiveMeasurementID.ToString())
											{
												ugMeasurementList.ActiveRow = ugMeasurementList.Rows[j].ChildBands[k].Rows[l];
											}
										}
									}
								}
							}
							else if (((ugMeasurementList.Rows[j].Cells["CategoryID"].Value).ToString() == iCategoryID.ToString()) && Convert.ToBoolean(iMeasurementID == null))
							{
								// A category-only entry selects the category row itself; wrapping
								// the null test in Convert.ToBoolean does not change its result.
								ugMeasurementList.Rows[j].Selected = true;
								if ((ugMeasurementList.Rows[j].Cells["CategoryID"].Value.ToString() == iActiveCategoryID.ToString()))
								{
									ugMeasurementList.ActiveRow = ugMeasurementList.Rows[j];
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are only logged, so the caller is not told that the restore stopped
				// partway.
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Each expansion first loads that category's readings through MeasurementBusinessLogic and
		/// sets the shared _expandingOrCollapsing flag. While _MeasureAutoExpand is true the
		/// readings still load, but the category is not recorded, so only user-driven expansions
		/// reach the saved expanded list.
		/// </summary>
		private void ugMeasurementList_AfterRowExpanded(object sender, RowEventArgs e)
		{
			_expandingOrCollapsing = true;

			int categoryId = Convert.ToInt32((e.Row.Cells["CategoryID"].Value).ToString());

			// Load the measurements of the category
			MeasurementBusinessLogic.UpdateMeasurementViewReadings(categoryId);

			if (_MeasureAutoExpand)
				return;

			// The list holds category IDs as strings, and this check keeps each ID in it once when
			// a category is expanded again.
			if (!_MeasureExpandedList.Contains(categoryId.ToString()))
			{
				_MeasureExpandedList.Add(categoryId.ToString());
			}
		}

		/// <summary>
		/// Unlike expansion, collapsing removes the category from the remembered list even while
		/// _MeasureAutoExpand is set.
		/// </summary>
		private void ugMeasurementList_AfterRowCollapsed(object sender, RowEventArgs e)
		{
			_expandingOrCollapsing = true;

			if (_MeasureExpandedList.Contains(e.Row.Cells["CategoryID"].Value.ToString()))
			{
				_MeasureExpandedList.Remove(e.Row.Cells["CategoryID"].Value.ToString());
			}
		}

		/// <summary>
		/// Writes the dock manager layout to the per-user file, then reads that file back as XML to
		/// check that it contains all three expected nodes. If any of them is missing, BLShared
		/// removes the current user's stored dock settings. Without a user ID nothing is removed,
		/// and the written file stays as it is.
		/// </summary>
		private void SaveDockControlSettings()
		{
			//
			// Store the dock manager settings
			//
			String sDockConfigFile = BLShared.UserDockConfigFileName;
			udmDocManager.SaveAsXML(sDockConfigFile);

			//
			// Check if a valid docking configuration is saved
			//

			XML dockConfig = new XML(sDockConfigFile, "SOAP-ENV:Body");
			dockConfig.OpenDocument();

			if (!(dockConfig.IsNodeExists("ControlPanes") && dockConfig.IsNodeExists("DefaultGroupSettings") && dockConfig.IsNodeExists("DockableControlPanesCollection")))
			{
				// No valid configuration is available, so remove the current user config
				if (BLShared.CurrentUser.UserID.HasValue)
					BLShared.RemoveCurrentUserDockSettings(BLShared.CurrentUser.UserID.Value);
			}
		}

		/// <summary>
		/// Builds a LayoutConfig and passes it to BLShared.SaveLayoutSettings. Tree, tab, grid and
		/// filter state is captured only when a current database is set; culture, user and
		/// connector style are always stored.
		/// </summary>
		private void SaveCurrentUIView()
		{

			LayoutConfig mclLayout = new LayoutConfig();

			if (BLShared.CurrentDatabaseID.HasValue)
			{
				// The database node is stored as "NodeID,ParentID", and only when the TreeNodes
				// entry for the current database is a DatabaseView.
				var databaseView = NodeBusinessLogic.TreeNodes[BLShared.CurrentDatabaseID] as DatabaseView;
				if (databaseView != null)
					mclLayout.DatabaseNode = databaseView.NodeID + "," + databaseView.ParentID;

				mclLayout.DockManagerVersion = BLShared.DocManagerVersion;
				mclLayout.NodeExpanded = _ExpandedList;
				mclLayout.Expanded170 = _170ExpandedList;
				mclLayout.Expanded270 = _270ExpandedList;
				mclLayout.SelectedNodeID = _ActiveNodeKey;
				mclLayout.BottomGroupSelectedID = 0;
				// Both panes need a selected tab here; this method has no catch, so any exception
				// goes to its caller.
				mclLayout.TopTabSelectedIndex = utabTopPane.SelectedTab.Index;
				mclLayout.BottomTabSelectedIndex = utBottomPane.SelectedTab.Index;

				mclLayout.MeasureExpanded = _MeasureExpandedList;
				mclLayout.MeasureSelected = GetSelectedMeasurementRows();
				mclLayout.MeasureActive = GetActiveMeasurement();
				mclLayout.MeasureFilter = txtDavFilter.Text;

				// The filter panel's visibility is stored as 1 for visible and 0 for hidden.
				mclLayout.FilterVisible = Convert.ToInt32(pDavFilter.Visible);
			}
			mclLayout.CultureID = BLShared.CurrentCulture.LCID;
			mclLayout.UserID = BLShared.CurrentUser.UserID;
			mclLayout.ConnectorStyle = utMainTree.NodeConnectorStyle;

			BLShared.SaveLayoutSettings(mclLayout);
		}

		#region Firmware and UAS update

		/// <summary>
		/// Opens the update dialog modally with the same argument that desktopAlert_LinkClicked
		/// uses for device updates. Any failure shows a localized error followed by the exception
		/// text, and is logged.
		/// </summary>
		private void updateFirmwareToolStripMenuItem_Click_1(object sender, EventArgs e)
		{
			try
			{
				frmUpdate fForm = new frmUpdate(1);
				fForm.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(_ResManager.GetString("z_msgerrfirmwareupload", BLShared.CurrentUICulture) + " " + ex.Message);
				Log.Instance.LogMsg("Error in GARRALIA340 firmware update key form: " + ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Manual update check. A pending UAS update takes priority over a database server upgrade,
		/// and the user is told there is no update only when neither is pending. If an update
		/// window already exists, it is restored and brought forward without asking; otherwise a
		/// Yes creates it through UpdateForm.GetInstance. Because this handler is async void,
		/// exceptions after the await are caught here rather than by the caller.
		/// </summary>
		private async void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				SysConfigBusinessLogic _SysManager = new SysConfigBusinessLogic();

				if (await UASUpdateExist()) // new Uas version exist
				{
					// The resource text holds literal backslash-n sequences, which are turned into
					// real line breaks before display.
					String Msg = _ResManager.GetString("z_msgcheckforupdateconfirmation", BLShared.CurrentUICulture).Replace("\\n", "\n");
					String Capt = _ResManager.GetString("z_capcheckforupdateconfirmation", BLShared.CurrentUICulture);

					if (UpdateForm.p_Instance != null)
					{
						UpdateForm.p_Instance.Select();
						UpdateForm.p_Instance.WindowState = FormWindowState.Normal;
						UpdateForm.p_Instance.Show();
					}
					else
					{
						if (MessageBox.Show(Msg, Capt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
							DialogResult.Yes)
						{
							UpdateForm.GetInstance();
						}
					}
				}
				else if (_SysManager.MustUpgradeDatabase()) // new Database server version exist
				{
					String Msg = _ResManager.GetString("z_msgcheckfordatabaseupdateconfirmation",
						BLShared.CurrentUICulture).Replace("\\n", "\n");
					String Capt = _ResManager.GetString("z_capcheckforupdateconfirmation", BLShared.CurrentUICulture);
					if (MessageBox.Show(Msg, Capt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						UpdateDatabaseServer();
				}
				else
				{
					String Msg = _ResManager.GetString("z_msgnoupdateavailable", BLShared.CurrentUICulture).Replace("\\n", "\n");
					String Capt = _ResManager.GetString("z_capcheckforupdateconfirmation", BLShared.CurrentUICulture);
					MessageBox.Show(Msg, Capt, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(_ResManager.GetString("z_msgerruasupdate", BLShared.CurrentUICulture) + " " + ex.Message);
				Log.Instance.LogMsg("Error in UAS update form: " + ex.Message, Log.Level.Error);
			}
		}
        #endregion
		/// <summary>
		/// Shows the licence dialog without the language list and rechecks the active licence only
		/// on OK. ArrangeMenus runs whatever the dialog returns, so the menus are rebuilt after
		/// Cancel too.
		/// </summary>
		private void mnuLicenceSetup_Click(object sender, EventArgs e)
		{
			try
			{
				LicenceForm licenceForm = new LicenceForm() {ShowLanguageList = false};
				
				if (licenceForm.ShowDialog() == DialogResult.OK) {
					LicenseLogic licenseLogic = new LicenseLogic();
					licenseLogic.CheckActiveLicence();
				}
				ArrangeMenus();
			}
			catch (Exception ex)
			{
				DisplayException(ex, "mnuLicenceSetup_Click(object sender, EventArgs e)");
			}
		}

		/// <summary>
		/// Finds the tree node whose key is the ID as a string; if the tree has no such node,
		/// nothing is loaded and no error is raised.
		/// </summary>
		private void LoadDataForSelectedNode(int NodeID)
		{
			UltraTreeNode TreeNode = utMainTree.GetNodeByKey(NodeID.ToString());
			if (TreeNode != null)
				LoadDataForSelectedNode(TreeNode);
		}

		/// <summary>
		/// Makes the node active and reloads the views that depend on it in a fixed order:
		/// _ActiveNodeKey, then the measurement list, the matrix for the node key, the tree menu
		/// items, and the navigator points. Layout of the navigation panel is suspended while the
		/// points load. The key must parse as an integer. A failure partway leaves the earlier
		/// steps applied and is rethrown wrapped with this method's name.
		/// </summary>
		private void LoadDataForSelectedNode(UltraTreeNode ActiveNode)
		{
			try
			{
				_ActiveNodeKey = Convert.ToInt32(ActiveNode.Key);
				utMainTree.ActiveNode = ActiveNode;

				LoadMeasurements();

				LoadMatrix(ActiveNode.Key);

				ShowTreeMenuItem();

				pNavigation.SuspendLayout();
				_Navigator.LoadPoints(ActiveNode);
				pNavigation.ResumeLayout();

				ActiveNode.Selected = true;

				utMainTree.Focus();
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "MainForm.cs", "LoadDataForSelectedNode(UltraTreeNode ActiveNode)");
			}
		}

		/// <summary>
		/// Follows the same order as the single-argument overload, but passes the numeric node key
		/// and measurementId to LoadMatrix.
		/// </summary>
		private void LoadDataForSelectedNode(UltraTreeNode ActiveNode, int measurementId)
		{
			try
			{
				_ActiveNodeKey = Convert.ToInt32(ActiveNode.Key);
				utMainTree.ActiveNode = ActiveNode;

				LoadMeasurements();

				LoadMatrix(Convert.ToInt32(ActiveNode.Key), measurementId);

				ShowTreeMenuItem();

				pNavigation.SuspendLayout();
				_Navigator.LoadPoints(ActiveNode);
				pNavigation.ResumeLayout();

				ActiveNode.Selected = true;

				utMainTree.Focus();
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "MainForm.cs", "LoadDataForSelectedNode(UltraTreeNode ActiveNode, int measurementId)");
			}
		}

		/// <summary>
		/// Returns whether TargetNode.Level plus the depth of SourceNode's branch stays within
		/// _LastTreeNodeLevel or _LastMeasureNodeLevel. The limit used depends on the type of the
		/// deepest node in the branch. A null node, a node the business logic cannot find, or any
		/// exception gives false, and other node types pass.
		/// </summary>
		private bool IsValidDepth(UltraTreeNode TargetNode, UltraTreeNode SourceNode)
		{
			bool isValid = true;
			try
			{
				if (TargetNode != null && SourceNode != null)
				{
					List<UltraTreeNode> branche = new List<UltraTreeNode>();
					GetBranchList(SourceNode, branche);
					int BranchDepth = 0;
					UltraTreeNode TreeNode = SourceNode;
					// The strict comparison keeps the first node found at the greatest level, and
					// TreeNode stays SourceNode when the branch has no descendants.
					for (int i = 0; i < branche.Count; i++)
					{
						if (branche[i].Level > BranchDepth)
						{
							BranchDepth = branche[i].Level;
							TreeNode = branche[i];
						}
					}
					// Example: a SourceNode at level 2 whose deepest descendant is at level 4
					// gives 4 - (2 - 1) = 3, which counts levels 2, 3 and 4. A target at level 1
					// then compares 1 + 3 = 4 with the limit. A source with no children counts as
					// depth 1.
					if (BranchDepth > 0)
						BranchDepth = BranchDepth - (SourceNode.Level - 1);
					else
						BranchDepth = 1;

					if (TreeNode != null)
					{
						NodeBusinessLogic NodeManager = new NodeBusinessLogic();
						// The type check reads the record of the deepest node, not SourceNode's
						// own record.
						NodeBase nodebase = NodeManager.RetrieveNode(Convert.ToInt32(TreeNode.Key));
						if (nodebase != null)
						{
							if (nodebase.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
							{
								if ((TargetNode.Level + BranchDepth) > _LastTreeNodeLevel)
								{
									isValid = false;
								}
							}
							else if (nodebase.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
							{
								if ((TargetNode.Level + BranchDepth) > _LastMeasureNodeLevel)
								{
									isValid = false;
								}
							}
						}
						else
						{
							return false;
						}
						nodebase = null;
					}
					else
					{
						isValid = false;
					}
				}
				else
				{
					isValid = false;
				}
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Walks the branch depth first and adds each child before its own descendants. An
		/// exception is logged inside the call that raised it, so only that call's remaining
		/// children are skipped and the outer levels carry on.
		/// </summary>
		private void GetBranchList(UltraTreeNode TreeNode, List<UltraTreeNode> Nodes)
		{
			try
			{
				for (int i = 0; i < TreeNode.Nodes.Count; i++)
				{
					Nodes.Add(TreeNode.Nodes[i]);
					GetBranchList(TreeNode.Nodes[i], Nodes);
				}
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Activates, selects and loads data for the node with the clicked key; unknown keys are
		/// ignored.
		/// </summary>
		private void Navigator_MouseClick(string Key)
		{
			UltraTreeNode node = utMainTree.GetNodeByKey(Key);
			if (node != null)
			{
				utMainTree.ActiveNode = node;
				utMainTree.ActiveNode.Selected = true;
				LoadDataForSelectedNode(utMainTree.ActiveNode);
			}
		}

		/// <summary>
		/// Activates, selects and scrolls the node into view, but loads no data, unlike SelectNode.
		/// </summary>
		private void HighlightNode(string Key)
		{
			UltraTreeNode node = utMainTree.GetNodeByKey(Key);
			if (node != null)
			{
				utMainTree.ActiveNode = node;
				utMainTree.ActiveNode.Selected = true;
				utMainTree.ActiveNode.BringIntoView();
			}
		}

		/// <summary>
		/// Does what HighlightNode does, then reloads the data for the node.
		/// </summary>
		private void SelectNode(string Key)
		{
			UltraTreeNode node = utMainTree.GetNodeByKey(Key);
			if (node != null)
			{
				utMainTree.ActiveNode = node;
				utMainTree.ActiveNode.Selected = true;
				utMainTree.ActiveNode.BringIntoView();
				LoadDataForSelectedNode(utMainTree.ActiveNode);
			}
		}

		#region UAS Update

		/// <summary>
		/// Only the database size is awaited; the cast drops any fractional part. The proxy request
		/// itself runs synchronously, and an update counts as available when the response lists at
		/// least one update image.
		/// </summary>
		private async Task<bool> UASUpdateExist()
		{
			// Logic to check if new version of UAS exists, without showing...alert
			long databaseSizeInMBytes = (long) (await SysConfigBusinessLogic.DatabaseSize());

			ExtranetProxyClient ServiceProxy = new ExtranetProxyClient("", "");
			var Response = ServiceProxy.CreateSoftwareUpdateRequest(0, databaseSizeInMBytes);
			return Response.updateImages.Count > 0;
		}

		/// <summary>
		/// Check if an UAS update exist
		/// </summary>
		private async void CheckUASUpdate()
		{
			// The startup check checks the database server only when no UAS update is found.
			// Popups are queued with BeginInvoke so that ShowPopupNew runs on the form's UI
			// thread. Failures are logged at Verbose level only, and the user sees nothing.
			try
			{
				if (await UASUpdateExist()) // new Uas version exist
				{
					this.BeginInvoke(new DelegatePopupNew(ShowPopupNew), new object[] { "GARRALIA message", "A new UAS update is available", "Click here to open update window", PopupTypes.UASupdate });
				}
				else // Check if new Database Server version is available!
				{
					SysConfigBusinessLogic _SysManager = new SysConfigBusinessLogic();
					if (_SysManager.MustUpgradeDatabase())
						this.BeginInvoke(new DelegatePopupNew(ShowPopupNew), new object[] { "GARRALIA message", "A new Database Server update is available", "Click here to open update window", PopupTypes.DatabaseServerUpdate });
				}

			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg("Error during the startup check UAS update process: " + ex.Message, Log.Level.Verbose);
			}
		}
		#endregion

		/// <summary>
		/// Adds a child for NodeID under ParentID, taking the name and icons from its TreeNodeView.
		/// The key is the ID string so that GetNodeByKey finds the node later. Nothing happens if
		/// the parent is not in the tree or the entry is not a TreeNodeView. The parent is expanded
		/// only when _ExpandedList remembers it.
		/// </summary>
		private void AddTreeNode(int ParentID, int NodeID)
		{
			try
			{
				UltraTreeNode ParentTreeNode = utMainTree.GetNodeByKey(ParentID.ToString());
				if (ParentTreeNode != null)
				{
					var nodeView = NodeBusinessLogic.TreeNodes[NodeID] as TreeNodeView;
					if (nodeView != null)
					{
						UltraTreeNode Node = new UltraTreeNode(nodeView.NodeID.ToString(), nodeView.NodeName);
						for (int i = 0; (i < nodeView.NodeIcons.Count); i++)
						{
							Node.LeftImages.Add(nodeView.NodeIcons[i].SystemImage);
						}
						if (this._ExpandedList.Contains(ParentTreeNode.Key))
						{
							ParentTreeNode.Expanded = true;
						}
						ParentTreeNode.Nodes.Add(Node);
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "AddTreeNode(int ParentID, int NodeID)");
			}
		}

		/// <summary>
		/// Refreshes the node's text, icons and navigator points from its TreeNodeView. A change of
		/// name also refreshes the stored full paths of its measurements. If the edited node is not
		/// the active one, LoadDataForSelectedNode makes it active. If it is already active, the
		/// measurements reload only after a rename.
		/// </summary>
		private void EditTreeNode(int NodeID)
		{
			try
			{
				UltraTreeNode TreeNode = utMainTree.GetNodeByKey(NodeID.ToString());
				if (TreeNode != null)
				{
					var nodeView = NodeBusinessLogic.TreeNodes[NodeID] as TreeNodeView;
					if (nodeView != null)
					{
						string PreviousName = TreeNode.Text;
						TreeNode.Text = nodeView.NodeName;

						TreeNode.LeftImages.Clear();
						for (int i = 0; (i < nodeView.NodeIcons.Count); i++)
						{
							TreeNode.LeftImages.Add((nodeView.NodeIcons[i]).SystemImage);
						}

						_Navigator.LoadPoints(TreeNode);

						if (this._ExpandedList.Contains(TreeNode.Key))
						{
							TreeNode.Expanded = true;
						}
						if (TreeNode.Text != PreviousName)
						{
							MeasurementBusinessLogic.RefreshMeasurementViewFullPath(NodeID);
						}

						if (!(_ActiveNodeKey == NodeID))
						{
							LoadDataForSelectedNode(TreeNode);
						}
						else
						{
							if (TreeNode.Text != PreviousName)
							{
								LoadMeasurements();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "EditTreeNode(int NodeID)");
			}
		}

		/// <summary>
		/// Removes the node and then reloads according to the root it was under, which is read
		/// before the removal. Under the current database root, the parent is loaded only if its
		/// entry is a NodeBaseView. Under the rescue root, the whole rescue subtree is removed and
		/// rebuilt from TreeNodes, then the parent is loaded if it still exists, otherwise the
		/// current database node. Under any other root, nothing is reloaded.
		/// </summary>
		private void DeleteNode(int ParentID, int NodeID)
		{
			try
			{
				UltraTreeNode TreeNode = utMainTree.GetNodeByKey(NodeID.ToString());
				if (TreeNode != null)
				{
					int RootID = Convert.ToInt32(TreeNode.RootNode.Key);
					TreeNode.Remove();
					if (RootID == BLShared.CurrentDatabaseID)
					{
						if (NodeBusinessLogic.TreeNodes[ParentID] is NodeBaseView)
						{
							LoadDataForSelectedNode(utMainTree.GetNodeByKey(ParentID.ToString()));
						}
					}
					else if (RootID == BLShared.RescueDatabaseID)
					{
						UltraTreeNode admin = utMainTree.GetNodeByKey(RootID.ToString());
						admin.Remove();

						LoadRescueTree(NodeBusinessLogic.TreeNodes, false, admin);

						if (utMainTree.GetNodeByKey(ParentID.ToString()) != null)
						{
							LoadDataForSelectedNode(ParentID);
						}
						else
						{
							LoadDataForSelectedNode(BLShared.CurrentDatabaseID.Value);
						}

					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "DeleteNode(int ParentID)");
			}
		}

		/// <summary>
		/// Shows the hovered tab's tooltip text through the shared info object, with an auto-pop
		/// delay of 15000 ms, or 15 seconds.
		/// </summary>
		private void utmMidiManager_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			if (e.Element is TabItemUIElement)
			{
				TabItemUIElement tabUIElement = (TabItemUIElement)e.Element;
				ultraToolTipManager1.AutoPopDelay = 15000;
				info.ToolTipText = tabUIElement.TabItem.ToolTipText;
				ultraToolTipManager1.SetUltraToolTip(this, info);

				ultraToolTipManager1.ShowToolTip(this);
			}
		}

		/// <summary>
		/// Clears the tooltip from the form and hides it when the pointer leaves a tab.
		/// </summary>
		private void utmMidiManager_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			if (e.Element is TabItemUIElement)
			{
				ultraToolTipManager1.SetUltraToolTip(this, null);
				ultraToolTipManager1.HideToolTip();
			}
		}


		/// <summary>
		/// Sets desktopAlert's look for the popup type and stores the type in m_popupType for
		/// desktopAlert_LinkClicked. Settings are made on the shared component and stay for later
		/// popups: the database type sets 9.5 pt fonts and turns off auto close, and the device
		/// type resets only the text font size. With type none, the type is stored but no alert is
		/// shown.
		/// </summary>
		private void ShowPopupNew(string caption, string text, string footerTxt, PopupTypes popupType)
		{
			Infragistics.Win.Misc.UltraDesktopAlertShowWindowInfo Info = new Infragistics.Win.Misc.UltraDesktopAlertShowWindowInfo();

			Info.Caption = caption;
			Info.Text = text;
			Info.FooterText = footerTxt;

			m_popupType = popupType;
			if (m_popupType == PopupTypes.UASupdate)
			{
				desktopAlert.ImageSize = new Size(32, 32);
				desktopAlert.Appearance.Image = Properties.Resources.UASLite.ToBitmap();
			}
			else if (m_popupType == PopupTypes.DatabaseServerUpdate)
			{
				desktopAlert.ImageSize = new Size(48, 48);
				desktopAlert.TextAppearance.FontData.SizeInPoints = Convert.ToSingle(9.5);
				desktopAlert.FooterTextAppearance.FontData.SizeInPoints = Convert.ToSingle(9.5);

				desktopAlert.Appearance.Image = Properties.Resources.database_48x48x32b;
				Info.ScreenPosition = Infragistics.Win.Misc.ScreenPosition.Manual;
				// The database alert is placed by hand at the centre of the form, moved 50 pixels
				// up and 50 to the left.
				Info.ScreenLocation = new Point(this.Left + this.Width / 2 - 50, this.Top + this.Height / 2 - 50);
				desktopAlert.AutoClose = DefaultableBoolean.False;

			}
			else if (m_popupType == PopupTypes.Deviceupdate)
			{
				desktopAlert.TextAppearance.FontData.ResetSizeInPoints();
				desktopAlert.ImageSize = new Size(32, 64);
				desktopAlert.Appearance.Image = Properties.Resources.GARRALIA340;
			}
			if (!m_popupType.Equals(PopupTypes.none))
			{
				desktopAlert.Show(Info);
			}
		}

		/// <summary>
		/// Chooses the action from m_popupType, as set by the latest ShowPopupNew call. The UAS and
		/// database types ask for confirmation first, while the device type opens the update form
		/// without modality and without asking.
		/// </summary>
		private void desktopAlert_LinkClicked(object sender, Infragistics.Win.Misc.DesktopAlertLinkClickedEventArgs e)
		{
			String Msg = "";
			String Capt = "";

			switch (m_popupType)
			{
				case PopupTypes.UASupdate:
					Msg = _ResManager.GetString("z_msgcheckforupdateconfirmation", BLShared.CurrentUICulture).Replace("\\n", "\n");
					Capt = _ResManager.GetString("z_capcheckforupdateconfirmation", BLShared.CurrentUICulture);
					if (MessageBox.Show(Msg, Capt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						UpdateForm.GetInstance();
					break;
				case PopupTypes.DatabaseServerUpdate:
					Msg = _ResManager.GetString("z_msgcheckfordatabaseupdateconfirmation", BLShared.CurrentUICulture).Replace("\\n", "\n");
					Capt = _ResManager.GetString("z_capcheckforupdateconfirmation", BLShared.CurrentUICulture);
					if (MessageBox.Show(Msg, Capt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						UpdateDatabaseServer();
					break;
				case PopupTypes.Deviceupdate:
					frmUpdate mdu = new frmUpdate(1);
					mdu.Show();
					break;
				default:
					{
						break;
					}
			}
		}
		/// <summary>
		/// Kills every other process whose lower-cased name contains the fixed fragment, and skips
		/// this process by its ID. Any exception from listing or killing processes is wrapped and
		/// rethrown, which ends the loop.
		/// </summary>
		private void CloseAllOtherUltranalysis()
		{
			try
			{
				Process CurrentProcess = Process.GetCurrentProcess();
				Process[] processes = Process.GetProcesses();

				foreach (Process process in processes)
				{
					if (process.ProcessName.ToLower().Contains("ultranalysis suite") && CurrentProcess.Id != process.Id)
						process.Kill();
				}
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NotificationBusinessLogic", "public static void CloseAllOtherUltranalysis()");
			}
		}

		/// <summary>
		/// Called when the tool download completes: closes the download form and asks, using the
		/// separate UpdateStrings resources, whether to run the file. On Yes the file is started
		/// through the shell with the runas verb, which asks for elevation. Other matching
		/// processes are killed and this application exits only if the file exists; on No, or if
		/// the file is missing, the application keeps running.
		/// </summary>
		private void OnUpdateDatabaseServerDownload(string filePath, Form downloadForm)
		{
			downloadForm.Close();
			ResourceManager UpdateRes = new ResourceManager("UltraWave_Suite.UASUpdate.UpdateStrings", Assembly.GetExecutingAssembly());
			String Msg = UpdateRes.GetString("z_msgmigrationtooldownloaded", BLShared.CurrentUICulture).Replace("\\n", "\n");
			String Capt = UpdateRes.GetString("String13", BLShared.CurrentUICulture).Replace("\\n", "\n");
			if (MessageBox.Show(Msg, Capt, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
				return;

			Process showMigration = new Process();
			showMigration.StartInfo.FileName = filePath;
			showMigration.StartInfo.UseShellExecute = true;
			showMigration.StartInfo.Verb = "runas";

			if (System.IO.File.Exists(showMigration.StartInfo.FileName))
			{
				CloseAllOtherUltranalysis();
				showMigration.Start();
				Application.Exit();
			}
		}

		/// <summary>
		/// Each upgrade flag is checked on its own, so both can start a GetInstance download, and
		/// each download finishes in OnUpdateDatabaseServerDownload.
		/// </summary>
		private void UpdateDatabaseServer()
		{
			if (SysConfigBusinessLogic.PostgreSQLUpgrade849)
				DownloadToolsForm.GetInstance("Ultranalysis Suite 3 Migration Tool Setup.exe", "http://ftp.vendor.example/pub/Software/Ultranalysis Suite lite/Tools/", new DownloadToolsForm.OnAfterDownload(OnUpdateDatabaseServerDownload)).Show();

			if (SysConfigBusinessLogic.PostgreSQLUpgrade13)
				DownloadToolsForm.GetInstance("PostgreSQL Server Upgrade Tool Setup.exe", "http://ftp.vendor.example/pub/Software/Ultranalysis Suite lite/Tools/", new DownloadToolsForm.OnAfterDownload(OnUpdateDatabaseServerDownload)).Show();
		}
	}
}
