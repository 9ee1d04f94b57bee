/*
 * Handles drag and drop in the main tree view and the measurement grid. Tree nodes dragged onto
 * other tree nodes are reordered among their siblings or moved with a cut-and-paste through
 * NodeBusinessLogic. Grid rows dragged onto the tree re-parent whole categories or move
 * measurements between categories. ugMeasurementList_SelectionDrag and the tree's drop handler
 * share the _MeasurementDrag, _TreeNodeDrag, _DragCategories and _AltPressed fields, which decide
 * how a drop is routed. Node order is saved by copying each child's new tree index into its
 * NodeBaseView.NodeOrder and passing the changed views to UpdateNodeOrder.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Views.TreeView;
using UltraWave_Suite.SystemImage;
using Infragistics.Shared;
namespace UltraWave_Suite
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Chooses one of four cases: the target is a root node, the target is already the dragged
		/// node's parent, the target is a sibling of the dragged node, or the target is unrelated.
		/// Any case that does not end in success shows a message and reloads both nodes from the
		/// store.
		/// </summary>
		private void MainTreeNode_DragDrop(UltraTreeNode TgtNode,UltraTreeNode DragNode)
		{
			UltraWave_Suite.Node.NodeBusinessLogic nodeBusinessLogic;
			bool dragDropSuccessfull;
			try
			{
				nodeBusinessLogic = new UltraWave_Suite.Node.NodeBusinessLogic();
				dragDropSuccessfull = false;
				// For a root target, a node that is already its child only moves to the first
				// position. Any other node is first cut and pasted with PasteAbove, then placed
				// first.
				if (TgtNode.Level == 0)
				{
					if (((KeyedSubObjectBase)TgtNode).Key == ((KeyedSubObjectBase)DragNode.Parent).Key)
					{
						// The dragged node becomes child 0, and the loop renumbers every child
						// from its new Index. For example, children A,B,C with C dragged become
						// C=0, A=1, B=2.
						DragNode.Reposition(TgtNode.Nodes, 0);
						System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView> orderList = new System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView>();
						for (int i = 0; i < TgtNode.Nodes.Count; i++)
						{
							// Keys hold integer node IDs, and TreeNodes is looked up by that ID to
							// get the view whose NodeOrder is saved.
							UltraWave_Suite.Views.TreeView.NodeBaseView orderView = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode.Nodes[i]).Key)] as UltraWave_Suite.Views.TreeView.NodeBaseView;
							orderView.NodeOrder = new int?(TgtNode.Nodes[i].Index);
							orderList.Add(orderView);
						}
						if (nodeBusinessLogic.UpdateNodeOrder(orderList))
						{
							dragDropSuccessfull = true;
						}
					}
					else if (nodeBusinessLogic.PasteNode(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key), System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key), UltraWave_Suite.Node.NodeBusinessLogic.CopyTypes.Cut, UltraWave_Suite.Node.NodeBusinessLogic.PasteTypes.PasteAbove))
					{
						// The tree is changed only after PasteNode succeeds, so the visible tree
						// matches the store.
						DragNode.Reposition(TgtNode.Nodes, 0);
						nodeBusinessLogic.RetrieveNodeIDs(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key));
						System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView> orderList = new System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView>();
						for (int j = 0; j < TgtNode.Nodes.Count; j++)
						{
							UltraWave_Suite.Views.TreeView.NodeBaseView orderView = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode.Nodes[j]).Key)] as UltraWave_Suite.Views.TreeView.NodeBaseView;
							orderView.NodeOrder = new int?(TgtNode.Nodes[j].Index);
							orderList.Add(orderView);
						}
						// The result is not checked here: once the paste has succeeded, the drop
						// counts as a success even if saving the order fails.
						nodeBusinessLogic.UpdateNodeOrder(orderList);
						dragDropSuccessfull = true;
					}
				}
				else if (((KeyedSubObjectBase)TgtNode).Key == ((KeyedSubObjectBase)DragNode.Parent).Key)
				{
					DragNode.Reposition(TgtNode.Nodes, 0);
					System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView> orderList = new System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView>();
					for (int k = 0; k < TgtNode.Nodes.Count; k++)
					{
						UltraWave_Suite.Views.TreeView.NodeBaseView orderView = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode.Nodes[k]).Key)] as UltraWave_Suite.Views.TreeView.NodeBaseView;
						orderView.NodeOrder = new int?(TgtNode.Nodes[k].Index);
						orderList.Add(orderView);
					}
					if (nodeBusinessLogic.UpdateNodeOrder(orderList))
					{
						dragDropSuccessfull = true;
					}
				}
				else if (((KeyedSubObjectBase)TgtNode.Parent).Key == ((KeyedSubObjectBase)DragNode.Parent).Key)
				{
					if (_AltPressed)
					{
						if (nodeBusinessLogic.PasteNode(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key), System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key), UltraWave_Suite.Node.NodeBusinessLogic.CopyTypes.Cut, UltraWave_Suite.Node.NodeBusinessLogic.PasteTypes.Default))
						{
							DragNode.Reposition(TgtNode.Nodes);
							nodeBusinessLogic.RetrieveNodeIDs(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key));
							dragDropSuccessfull = true;
						}
						// The flag is cleared after each Alt drop, whether the paste succeeded or
						// not.
						_AltPressed = false;
					}
					else
					{
						DragNode.Reposition(TgtNode, NodePosition.Next);
						System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView> orderList = new System.Collections.Generic.List<UltraWave_Suite.Views.TreeView.NodeBaseView>();
						for (int l = 0; l < TgtNode.Parent.Nodes.Count; l++)
						{
							UltraWave_Suite.Views.TreeView.NodeBaseView orderView = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode.Parent.Nodes[l]).Key)] as UltraWave_Suite.Views.TreeView.NodeBaseView;
							// Only siblings whose stored order differs from their new index are
							// sent. For example, A0,B1,C2,D3 with D dropped on A becomes
							// A0,D1,B2,C3, so D, B and C are saved and A is not.
							if (orderView.NodeOrder != TgtNode.Parent.Nodes[l].Index)
							{
								orderView.NodeOrder = new int?(TgtNode.Parent.Nodes[l].Index);
								orderList.Add(orderView);
							}
						}
						if (nodeBusinessLogic.UpdateNodeOrder(orderList))
						{
							dragDropSuccessfull = true;
						}
					}
				}
				else if (nodeBusinessLogic.PasteNode(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key), System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key), UltraWave_Suite.Node.NodeBusinessLogic.CopyTypes.Cut, UltraWave_Suite.Node.NodeBusinessLogic.PasteTypes.Default))
				{
					DragNode.Reposition(TgtNode.Nodes);
					nodeBusinessLogic.RetrieveNodeIDs(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key));
					dragDropSuccessfull = true;
				}
				// A reposition done before a failed order update is undone by reloading the
				// target's and the dragged node's children from the store.
				if (!dragDropSuccessfull)
				{
					string msg = _ResManager.GetString("z_msginvaliddragdrop", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
					string caption = _ResManager.GetString("z_capinvalidpaste", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
					MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					LoadChildNodes(System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key));
					LoadChildNodes(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key));
					LoadDataForSelectedNode(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key));
				}
				else
				{
					LoadChildNodes(System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key));
					LoadDataForSelectedNode(System.Convert.ToInt32(((KeyedSubObjectBase)DragNode).Key));
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "MainTreeNode_DragDrop(UltraTreeNode Node, UltraTreeNode DragNode)");
			}
		}

		/// <summary>
		/// Moves the measurements whose IDs are in IDList from category CategoryID to the category
		/// shown at TgtNode. The target must be a category, must differ from the source, and must
		/// share the source's SensorGroupType.
		/// </summary>
		private void Measurements_DragDrop(UltraTreeNode TgtNode,List<string> IDList,int CategoryID)
		{
			try
			{
				if (IDList.Count == 0)
				{
					return;
				}
				// A target that is not a CategoryView falls through to the wrong-node message.
				if (UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key)] is UltraWave_Suite.Views.TreeView.CategoryView categoryView)
				{
					int? nodeID = categoryView.NodeID;
					int sourceCategoryID = CategoryID;
					// The comparison is between int? and int, so a target with a null NodeID
					// counts as a different category.
					if (nodeID != sourceCategoryID)
					{
						new UltraWave_Suite.Node.NodeBusinessLogic();
						UltraWave_Suite.Views.TreeView.CategoryView categoryView2 = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[CategoryID] as UltraWave_Suite.Views.TreeView.CategoryView;
						if (categoryView.CategorySensor.SensorGroupType == categoryView2.CategorySensor.SensorGroupType)
						{
							// The measurement logic is built for the source category and its
							// sensor group type. UpdateMeasurementParent receives the target ID,
							// the source ID and the moved IDs.
							nodeID = categoryView2.NodeID;
							UltraWave_Suite.Measurement.MeasurementBusinessLogic measurementBusinessLogic = new UltraWave_Suite.Measurement.MeasurementBusinessLogic((int)nodeID, categoryView2.CategorySensor.SensorGroupType);
							measurementBusinessLogic.UpdateMeasurementParent(System.Convert.ToInt32(categoryView.NodeID), CategoryID, IDList);
							// Both categories' measurement views are refreshed, because one lost
							// rows and the other gained them.
							UltraWave_Suite.Measurement.MeasurementBusinessLogic.RefershMeasurementViews(System.Convert.ToInt32(categoryView.NodeID));
							UltraWave_Suite.Measurement.MeasurementBusinessLogic.RefershMeasurementViews(CategoryID);
							LoadDataForSelectedNode(System.Convert.ToInt32(categoryView.NodeID));
							utMainTree.ActiveNode.RightImages.Clear();
							// Tree node keys are node IDs as strings, so the source category's
							// node is found by CategoryID.ToString().
							UltraTreeNode nodeByKey = utMainTree.GetNodeByKey(CategoryID.ToString());
							nodeByKey.RightImages.Clear();
							// The logic object belongs to the source category, so the empty icon
							// is shown only when the source has no measurements left.
							if (!measurementBusinessLogic.IsMeasurementAvailable())
							{
								nodeByKey.RightImages.Add(ImageBusinessLogic.EmptyMeasureIcon.SystemImage);
							}
						}
						else
						{
							string msg = _ResManager.GetString("z_msginvlddragdropdifftype", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
							string caption = _ResManager.GetString("z_capinvlddragdrop", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
							MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						string msg2 = _ResManager.GetString("z_msginvlddragdropsamenode", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
						string caption2 = _ResManager.GetString("z_capinvlddragdrop", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
						MessageBox.Show(msg2, caption2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					string msg3 = _ResManager.GetString("z_msginvlddragdropwrongnode", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
					string caption3 = _ResManager.GetString("z_capinvlddragdrop", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
					MessageBox.Show(msg3, caption3, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "Measurements_DragDrop(UltraTreeNode TgtNode, List<string> IDList, int CategoryID)");
			}
		}

		/// <summary>
		/// Re-parents the categories listed in IDList under TgtNode. Root-level targets are refused
		/// before any change is made.
		/// </summary>
		private void Category_DragDrop(UltraTreeNode TgtNode,List<string> IDList,List<string> ParentIDList)
		{
			try
			{
				if (TgtNode.IsRootLevelNode)
				{
					string msg = _ResManager.GetString("z_msginvldmeasurenodedrgadrop", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
					string caption = _ResManager.GetString("z_capinvlddragdrop", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
					MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				UltraWave_Suite.Node.NodeBusinessLogic nodeBusinessLogic = new UltraWave_Suite.Node.NodeBusinessLogic();
				List<string> container = new List<string>();
				bool updatetree = false;
				for (int i = 0; i < IDList.Count; i++)
				{
					// Categories that cannot be placed under the target are collected and reported
					// together after the loop, rather than stopping the loop.
					if (nodeBusinessLogic.IsPossibleToCreateCategory(System.Convert.ToInt32(IDList[i]), System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key)))
					{
						UltraWave_Suite.Node.MeasurementNode nodeV = nodeBusinessLogic.RetrieveCategory(System.Convert.ToInt32(IDList[i]), false);
						nodeV.ParentID = new int?(System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key));
						// Moved categories are appended after the existing children in list order.
						// For example, with 3 children and IDs [7,9] both accepted, the orders are
						// 3 and 4.
						nodeV.NodeOrder = new int?(((DisposableObjectCollectionBase)(object)TgtNode.Nodes).Count + i);
						// The flag is overwritten on each accepted category, so it holds the
						// result of the last update.
						updatetree = nodeBusinessLogic.UpdateCategoryParent(nodeV);
					}
					else
					{
						container.Add(IDList[i]);
					}
				}
				if (container.Count > 0)
				{
					// The joined, comma-separated IDs fill the message's format placeholder.
					string msg2 = _ResManager.GetString("z_msginvlddrgadropids", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
					string caption2 = _ResManager.GetString("z_capinvlddragdrop", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
					MessageBox.Show(string.Format(msg2, string.Join(",", container.ToArray())), caption2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				// The tree is reloaded only when the flag is true.
				if (updatetree)
				{
					LoadChildNodes(TgtNode);
					LoadDataForSelectedNode(System.Convert.ToInt32(((KeyedSubObjectBase)TgtNode).Key));
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "Category_DragDrop(UltraTreeNode TgtNode, List<string> IDList)");
			}
		}

		private void utMainTree_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				// e.X and e.Y are screen coordinates, so they are converted to client coordinates
				// before hit-testing. A drop that lands on no node is ignored.
				UltraTreeNode tgtNode = utMainTree.GetNodeFromPoint(utMainTree.PointToClient(new Point(e.X, e.Y)));
				if ((object)tgtNode == null)
				{
					return;
				}
				// _TreeNodeDrag marks a drag that started in the tree, and its data is the
				// UltraTreeNode being dragged.
				if (_TreeNodeDrag)
				{
					UltraTreeNode srcNode = e.Data.GetData(typeof(UltraTreeNode)) as UltraTreeNode;
					if ((object)srcNode != null)
					{
						// The exact equality means only Alt, with no other modifier, selects the
						// nesting move.
						if (Control.ModifierKeys == Keys.Alt)
						{
							_AltPressed = true;
						}
						else
						{
							_AltPressed = false;
						}
						MainTreeNode_DragDrop(tgtNode, srcNode);
					}
				}
				else
				{
					// Any drag that is neither a tree drag nor a grid drag is ignored.
					if (!_MeasurementDrag)
					{
						return;
					}
					SelectedRowsCollection list = e.Data.GetData(typeof(SelectedRowsCollection)) as SelectedRowsCollection;
					if (list.Count == 0)
					{
						return;
					}
					List<string> mlist = new List<string>();
					List<string> plist = new List<string>();
					bool isCategory = false;
					// Only the first row's band is checked. Band 0 rows are categories and deeper
					// rows are measurements, so a mixed selection is handled by its first row.
					if (((GridItemBase)(object)list[0]).Band.Index == 0)
					{
						isCategory = true;
					}
					if (isCategory)
					{
						for (int i = 0; i < list.Count; i++)
						{
							string rowid = ((object)list[i].Cells["CategoryID"].Value).ToString();
							mlist.Add(rowid);
							UltraTreeNode node = utMainTree.GetNodeByKey(rowid);
							// plist gathers the distinct parent keys of the dragged categories'
							// tree nodes. It skips rows with no tree node, or whose tree node has
							// no parent.
							if ((object)node != null && (object)node.Parent != null && ((IList<string>)plist).IndexOf(((KeyedSubObjectBase)node.Parent).Key) < 0)
							{
								plist.Add(((KeyedSubObjectBase)node.Parent).Key);
							}
						}
						Category_DragDrop(tgtNode, mlist, plist);
					}
					else
					{
						// The source category is taken from the first selected row, and all the
						// measurements are treated as coming from it.
						int catid = Convert.ToInt32(((object)list[0].Cells["CategoryID"].Value).ToString());
						for (int i = 0; i < list.Count; i++)
						{
							mlist.Add(((object)list[i].Cells["MeasurementID"].Value).ToString());
						}
						Measurements_DragDrop(tgtNode, mlist, catid);
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "utMainTree_DragDrop(object sender, DragEventArgs e)");
			}
		}

		/// <summary>
		/// Marks a grid drag for utMainTree_DragDrop before starting the drag. No drag starts when
		/// nothing is selected or when the pointer is over header text.
		/// </summary>
		private void ugMeasurementList_SelectionDrag(object sender,CancelEventArgs e)
		{
			try
			{
				_MeasurementDrag = true;
				_TreeNodeDrag = false;
				if (ugMeasurementList.Selected.Rows.Count > 0 && !isActionCol)
				{
					_DragCategoryID = Convert.ToInt32(((object)ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value).ToString());
					// _DragCategories records whether band-0 category rows are being dragged, and
					// IsPossibleToDrop reads it.
					if (((GridItemBase)(object)ugMeasurementList.Selected.Rows[0]).Band.Index == 0)
					{
						_DragCategories = true;
					}
					else
					{
						_DragCategories = false;
					}
					((Control)(object)ugMeasurementList).DoDragDrop(ugMeasurementList.Selected.Rows, DragDropEffects.Move);
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "ugMeasurementList_SelectionDrag(object sender, CancelEventArgs e)");
			}
		}

		/// <summary>
		/// isActionCol is true only while the pointer is over a text element inside a column
		/// header.
		/// </summary>
		private void ugMeasurementList_MouseEnterElement(object sender,UIElementEventArgs e)
		{
			if (e.Element is TextUIElement && e.Element.Parent is HeaderUIElement)
			{
				isActionCol = true;
			}
			else
			{
				isActionCol = false;
			}
		}

		/// <summary>
		/// When categories are dragged, the target must be a TreeNode whose children are categories
		/// or empty. When measurements are dragged, the target must be a category with the same
		/// SensorGroupType as the source category. An unknown ID or an exception gives false.
		/// </summary>
		private bool IsPossibleToDrop(int TgtNodeID,int SrcCategoryID)
		{
			bool result = false;
			try
			{
				if (UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[TgtNodeID] is UltraWave_Suite.Views.TreeView.NodeBaseView nodeBaseView)
				{
					if (_DragCategories)
					{
						if (nodeBaseView.TreeNodeType == UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode && (nodeBaseView.ChildNodeType == UltraWave_Suite.Node.NodeBusinessLogic.ChildNodeTypes.Category || nodeBaseView.ChildNodeType == UltraWave_Suite.Node.NodeBusinessLogic.ChildNodeTypes.None))
						{
							result = true;
						}
					}
					else if (nodeBaseView is UltraWave_Suite.Views.TreeView.CategoryView categoryView && UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[SrcCategoryID] is UltraWave_Suite.Views.TreeView.CategoryView categoryView2 && categoryView.CategorySensor.SensorGroupType == categoryView2.CategorySensor.SensorGroupType)
					{
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "IsPossibleToDrop(int TgtNodeID, int SrcCategoryID)");
			}
			return result;
		}

		private bool IsPossibleToDropNode(int TgtNodeID,int SrcNodeID)
		{
			bool result = false;
			try
			{
				// A node is never droppable onto itself. The rescue database and the DM branch
				// node, matched by name without regard to case, are never draggable.
				if (TgtNodeID != SrcNodeID)
				{
					UltraWave_Suite.Views.TreeView.NodeBaseView targetNodeView = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[TgtNodeID] as UltraWave_Suite.Views.TreeView.NodeBaseView;
					UltraWave_Suite.Views.TreeView.NodeBaseView srcNodeView = UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[SrcNodeID] as UltraWave_Suite.Views.TreeView.NodeBaseView;
					if (srcNodeView.NodeName.ToLower() != UltraWave_Suite.Base_Classes.BLShared.RescueDatabaseName.ToLower() && srcNodeView.NodeName.ToLower() != UltraWave_Suite.Base_Classes.BLShared.DMBranchNodeName.ToLower())
					{
						// _AltPressed is updated here as a side effect, so it tracks the key state
						// during the drag.
						if (Control.ModifierKeys == Keys.Alt)
						{
							_AltPressed = true;
						}
						else
						{
							_AltPressed = false;
						}
						UltraTreeNode tgtTreeNode = utMainTree.GetNodeByKey(TgtNodeID.ToString());
						UltraTreeNode srcTreeNode = utMainTree.GetNodeByKey(SrcNodeID.ToString());
						int? parentID = targetNodeView.ParentID;
						int? parentID2 = srcNodeView.ParentID;
						// Matching parent IDs (two nulls also match) with no Alt means a reorder
						// among siblings. The checks below then use the shared parent as the
						// target.
						if (parentID.GetValueOrDefault() == parentID2.GetValueOrDefault() && parentID.HasValue == parentID2.HasValue && (!_AltPressed))
						{
							tgtTreeNode = tgtTreeNode.Parent;
						}
						// A node cannot be dropped onto its own descendant, and IsValidDepth must
						// accept the pair.
						if (!srcTreeNode.IsAncestorOf(tgtTreeNode) && IsValidDepth(tgtTreeNode, srcTreeNode))
						{
							// A Database target accepts TreeNode sources. A TreeNode target
							// accepts sibling TreeNodes, or otherwise sources that match its
							// ChildNodeType. A Category target accepts only sibling categories.
							// Any other target type gives false.
							switch (targetNodeView.TreeNodeType)
							{
								case UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.Database:
									if (srcNodeView.TreeNodeType == UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
									{
										result = true;
									}
									break;
								case UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
									parentID2 = targetNodeView.ParentID;
									parentID = srcNodeView.ParentID;
									if (parentID2.GetValueOrDefault() == parentID.GetValueOrDefault() && parentID2.HasValue == parentID.HasValue)
									{
										if (srcNodeView.TreeNodeType == UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
										{
											result = true;
										}
									}
									else
									{
										switch (targetNodeView.ChildNodeType)
										{
											case UltraWave_Suite.Node.NodeBusinessLogic.ChildNodeTypes.TreeNode:
												if (srcNodeView.TreeNodeType == UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
												{
													result = true;
												}
												break;
											case UltraWave_Suite.Node.NodeBusinessLogic.ChildNodeTypes.Category:
												if (srcNodeView.TreeNodeType == UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.Category)
												{
													result = true;
												}
												break;
											// A target with no children yet accepts a source of
											// any type.
											case UltraWave_Suite.Node.NodeBusinessLogic.ChildNodeTypes.None:
												result = true;
												break;
										}
									}
									break;
								case UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.Category:
									parentID = targetNodeView.ParentID;
									parentID2 = srcNodeView.ParentID;
									if (parentID.GetValueOrDefault() == parentID2.GetValueOrDefault() && parentID.HasValue == parentID2.HasValue && srcNodeView.TreeNodeType == UltraWave_Suite.Node.NodeBusinessLogic.TreeNodeTypes.Category)
									{
										result = true;
									}
									break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "IsPossibleToDropNode(int TgtNodeID, int SrcNodeID)");
			}
			return result;
		}

		/// <summary>
		/// Key is expected as "nodeID,parentID" and must match the current database view. For
		/// example, "12,3" passes for NodeID 12 and ParentID 3. A null ParentID turns into an empty
		/// string, so that case needs "12,".
		/// </summary>
		private bool ValidateLayoutSettings(string Key)
		{
			bool result = false;
			try
			{
				char[] separators = new char[1] { ',' };
				string[] keyItems = Key.Split(separators);
				// A key with no comma makes keyItems[1] throw; the exception is logged and the
				// result stays false.
				if (UltraWave_Suite.Base_Classes.BLShared.CurrentDatabaseID.HasValue && UltraWave_Suite.Node.NodeBusinessLogic.TreeNodes[UltraWave_Suite.Base_Classes.BLShared.CurrentDatabaseID] is UltraWave_Suite.Views.TreeView.DatabaseView databaseView && databaseView.NodeID.ToString() == keyItems[0] && databaseView.ParentID.ToString() == keyItems[1])
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
			return result;
		}

		/// <summary>
		/// Returns "CategoryID" for a category row or "CategoryID,MeasurementID" for a child row,
		/// and also stores it in _ActiveMeasure. The result is an empty string when there is no
		/// active row.
		/// </summary>
		private string GetActiveMeasurement()
		{
			_ActiveMeasure = string.Empty;
			try
			{
				if (ugMeasurementList.ActiveRow != null)
				{
					_ActiveMeasure = ((object)ugMeasurementList.ActiveRow.Cells["CategoryID"].Value).ToString();
					if (ugMeasurementList.ActiveRow.HasParent())
					{
						_ActiveMeasure = _ActiveMeasure + "," + ((object)ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value).ToString();
					}
				}
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
			return _ActiveMeasure;
		}

		/// <summary>
		/// Builds the same ID strings as GetActiveMeasurement for each selected row, in selection
		/// order. On an exception, the entries built so far are returned.
		/// </summary>
		private List<string> GetSelectedMeasurementRows()
		{
			List<string> container = new List<string>();
			try
			{
				for (int i = 0; i < ugMeasurementList.Selected.Rows.Count; i++)
				{
					string activeRow = ((object)ugMeasurementList.Selected.Rows[i].Cells["CategoryID"].Value).ToString();
					if (ugMeasurementList.Selected.Rows[i].HasParent())
					{
						activeRow = activeRow + "," + ((object)ugMeasurementList.Selected.Rows[i].Cells["MeasurementID"].Value).ToString();
					}
					container.Add(activeRow);
				}
			}
			catch (Exception rowsEx)
			{
				Log.Instance.LogMsg(rowsEx.Message, Log.Level.Error);
			}
			return container;
		}
	}
}
