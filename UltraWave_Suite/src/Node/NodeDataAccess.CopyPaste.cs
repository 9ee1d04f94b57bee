/*
 * Copies or moves a node in a tree made of databases, tree nodes and measurement categories,
 * placing it under a target node, just above it or just below it. Each paste loads full nodes
 * through GetEntireNode and works out the receiving parent: the target itself for a plain paste,
 * otherwise the target's parent, or the target itself when it is neither a tree node nor a
 * category. It then applies the placement rules: a category never receives children, and a
 * parent's ChildNodeType decides whether it takes tree nodes or categories. Next it checks or
 * replaces the name, assigns NodeOrder and shifts sibling orders in tbl_mast_nodes. Copies are
 * written with SaveEntireNode or SaveCategory, cuts with UpdateTreeNode or UpdateCategory, and a
 * rejected paste is logged and returns false. The remaining methods collect subtree IDs, build
 * integer ID lists for SQL IN clauses, read or set category sensor and interval data, and walk
 * parent links to build a path or find a top-level branch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BLShared = UltraWave_Suite.Base_Classes.BLShared;
using UltraWave_Suite.Database;
using UltraWave_Suite.Views.Node;
using UltraWave_Suite.Views.Sensor;
using UltraWave_Suite.Views.TreeView;
using DatabaseView = UltraWave_Suite.Views.Node.DatabaseView;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.Node
{
	/// <summary>
	/// This class is used to manage the NodeBase Data Objects
	/// </summary>
	public partial class NodeDataAccess : DataAccess
	{
		#region "Copy and Paste"

		/// <summary>
		/// Pastes a copy of the source as the last child of the target. A tree node copy whose name
		/// is already taken under the target gets a generated name, while a category copy with a
		/// taken name is refused.
		/// </summary>
		private bool CopyPasteDefault(int SourceNodeID, int TargetNodeID)
		{
			try
			{
				// The target is checked before the source is loaded, so a category target is
				// refused without fetching the source.
				NodeBase targetNode = GetEntireNode(TargetNodeID);

				//Copy-paste a measurement category under another measurement category is not allowed
				//So needed to check that the target node is not a measurement category
				if (targetNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
				{
					Log.Instance.LogMsg("Invalid paste. target node is a measurement category. A measurement category can not be a parent of another node", Log.Level.Error);
					return false;

				}

				NodeBase sourceNode = GetEntireNode(SourceNodeID);

				//Copy Paste
				switch (sourceNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						//It can't paste a measurement category to under tree node or database
						if (targetNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
						{
							Log.Instance.LogMsg("Invalid paste. only a measurement category can paste under selected node.", Log.Level.Error);
							return false;
						}

						TreeNode CopyTreeNode = sourceNode as TreeNode;
						//generate a new node name if node has already exist under targetnode
						CopyTreeNode.NodeName170 =string.Empty;		//To be based on the new name

						// ParentID is set before NodeNameExsits runs, because that call receives
						// the node itself and so the name check happens under the target and not
						// under the old parent.
						CopyTreeNode.ParentID = TargetNodeID;
						if (NodeNameExsits(sourceNode, BLShared.UIModes.NewEntry))
							CopyTreeNode.NodeName = GetPasteNodeName(TargetNodeID, sourceNode.NodeName);
						// GetNextOrderNumber puts the copy after the target's existing children,
						// so no sibling order needs shifting.
						CopyTreeNode.NodeOrder = GetNextOrderNumber(TargetNodeID);
						return SaveEntireNode(CopyTreeNode);
					case NodeBusinessLogic.TreeNodeTypes.Category:
						//It can't paste a tree node under category
						if (targetNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
						{
							Log.Instance.LogMsg("Invalid paste. only a tree node can paste under selected node.", Log.Level.Error);
							return false;
						}
						MeasurementNode CopyCategory = sourceNode as MeasurementNode;
						CopyCategory.ParentID = TargetNodeID;
						CopyCategory.NodeOrder = GetNextOrderNumber(TargetNodeID);
						// Unlike a tree node copy, a category copy is never renamed: a name clash
						// ends the paste with false and nothing is saved.
						if (!NodeNameExsits(CopyCategory, BLShared.UIModes.NewEntry))
        				{
                            return SaveCategory(CopyCategory);
                        }
                        else
                        {
                            Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                            return false;
                        }
                       
					default:
						Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
						return false;
				}
			}
			catch (Exception er)
			{
				Log.Instance.LogMsg("Error occured while trying to copy-paste the node under selected node. " + er.Message, Log.Level.Error);
				// After logging, the exception is rethrown, so callers see the failure as well as
				// the log entry.
				throw er;
			}
		}

		/// <summary>
		/// Pastes a copy of the source into the target's parent so that it sits just above the
		/// target, moving the target and later siblings down one place.
		/// </summary>
		private bool CopyPasteAbove(int SourceNodeID, int TargetNodeID)
		{
			try
			{
				NodeBase sourceNode = GetEntireNode(SourceNodeID);
				NodeBase targetNode = GetEntireNode(TargetNodeID);
				NodeBase targetParent = null;

				// The receiving parent is the parent of a tree node or category target. Any other
				// target, such as a database, receives the copy itself.
				switch (targetNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						TreeNode tn = targetNode as TreeNode;
						targetParent = GetNode(Convert.ToInt32(tn.ParentID));
						break;
					case NodeBusinessLogic.TreeNodeTypes.Category:

						MeasurementNode category = targetNode as MeasurementNode;
						targetParent = GetNode(Convert.ToInt32(category.ParentID));
						break;
					default:
						targetParent = targetNode;
						break;
				}

				switch (sourceNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						//It can't paste a measurement category to under tree node or database
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
						{
							Log.Instance.LogMsg("Invalid paste. only measurement category can paste above to the selected node.", Log.Level.Error);
							return false;
						}

						//generate a new node name if node has already exist under targetnode
						
						TreeNode CopyTreeNode = sourceNode as TreeNode;
						// GetPasteNodeName is called here without first checking NodeNameExsits,
						// so the name passes through it whether or not it clashes.
						CopyTreeNode.NodeName = GetPasteNodeName(Convert.ToInt32(targetParent.NodeID), sourceNode.NodeName);
						CopyTreeNode.NodeName170 = string.Empty;	//Will change after the changes of name

						CopyTreeNode.ParentID = targetParent.NodeID;
						// Example: a target with order 3 gives the copy order 2, and a target with
						// order 0 gives the copy order 0.
						CopyTreeNode.NodeOrder = (targetNode.NodeOrder == 0) ? 0 : targetNode.NodeOrder - 1;
						// Every sibling at or after the target's order moves down one place. With
						// a target at 3, the target goes to 4 and later siblings follow it.
						_sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>={1};";
						_sSQL = string.Format(_sSQL, targetParent.NodeID, targetNode.NodeOrder);
						ExecuteSQL(_sSQL);
						return SaveEntireNode(CopyTreeNode);
					case NodeBusinessLogic.TreeNodeTypes.Category:

						//It can't paste a tree node under category
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
						{
							Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
							return false;
						}
						MeasurementNode CopyCategory = sourceNode as MeasurementNode;
						CopyCategory.ParentID = targetParent.NodeID;
						CopyCategory.NodeOrder = (targetNode.NodeOrder == 0) ? 0 : targetNode.NodeOrder - 1;
						// The sibling shift happens only after the name check passes, so a refused
						// category paste leaves the existing order untouched.
						if (!NodeNameExsits(CopyCategory, BLShared.UIModes.NewEntry))
						{
							_sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>={1};";
							_sSQL = string.Format(_sSQL, targetParent.NodeID, targetNode.NodeOrder);
							ExecuteSQL(_sSQL);
							return SaveCategory(CopyCategory);	
						}
						else
						{
							Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
							return false;							
						}
					default:
						Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
						return false;
				}

			}
			catch (Exception er)
			{
				Log.Instance.LogMsg("Error occured while trying to copy-paste the node above selected node. " + er.Message, Log.Level.Error);
				throw er;
			}
		}

		/// <summary>
		/// Pastes a copy of the source so that it sits just below the target in the target's
		/// parent, moving later siblings down one place.
		/// </summary>
		private bool CopyPasteBelow(int SourceNodeID, int TargetNodeID)
		{
			try
			{
				NodeBase sourceNode = GetEntireNode(SourceNodeID);
				NodeBase targetNode = GetEntireNode(TargetNodeID);
				NodeBase targetParent = null;

				switch (targetNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						TreeNode tn = targetNode as TreeNode;
						targetParent = GetNode(Convert.ToInt32(tn.ParentID));
						break;
					case NodeBusinessLogic.TreeNodeTypes.Category:

						MeasurementNode category = targetNode as MeasurementNode;
						targetParent = GetNode(Convert.ToInt32(category.ParentID));
						break;
					default:
						targetParent = targetNode;
						break;
				}
				switch (sourceNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						//It can't paste a measurement category to under tree node or database
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
						{
							Log.Instance.LogMsg("Invalid paste. only measurement category can paste below to the selected node.", Log.Level.Error);
							return false;
						}

						//generate a new node name if node has already exist under targetnode
						TreeNode CopyTreeNode = sourceNode as TreeNode;
						CopyTreeNode.NodeName = GetPasteNodeName(Convert.ToInt32(targetParent.NodeID), sourceNode.NodeName);
						CopyTreeNode.NodeName170 = string.Empty;

						CopyTreeNode.ParentID = targetParent.NodeID;
						// When the target is a database, it is also the receiving parent, so the
						// copy goes to the front with order 0 instead of after the target.
						if (targetNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
							CopyTreeNode.NodeOrder = 0;
						else
							CopyTreeNode.NodeOrder = targetNode.NodeOrder + 1;

						// For a database target, ">=" shifts every child from the target's own
						// order onward to make room at the front. Otherwise ">" leaves the target
						// in place. Example: target at 3, siblings 4 and 5 become 5 and 6, and the
						// copy takes 4.
						if (targetNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
							_sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>={1};";
						else
							_sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>{1};";
						_sSQL = string.Format(_sSQL, targetParent.NodeID, targetNode.NodeOrder);
						ExecuteSQL(_sSQL);
						return SaveEntireNode(CopyTreeNode);
					case NodeBusinessLogic.TreeNodeTypes.Category:
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
						{
							Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
							return false;
						}
						MeasurementNode CopyCategory = sourceNode as MeasurementNode;
						CopyCategory.ParentID = targetParent.NodeID;
						// The category branch has no database case: the copy always takes the
						// target's order plus one, and only later siblings are shifted.
						CopyCategory.NodeOrder = targetNode.NodeOrder + 1;
						if (!NodeNameExsits(CopyCategory, BLShared.UIModes.NewEntry))
						{
							_sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>{1};";
							_sSQL = string.Format(_sSQL, targetParent.NodeID, targetNode.NodeOrder);
							ExecuteSQL(_sSQL);
							return SaveCategory(CopyCategory);
						}
						else
						{
							Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
							return false;
						}
					default:
						Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
						return false;
				}
			}
			catch (Exception er)
			{
				Log.Instance.LogMsg("Error occured while trying to copy-paste the node below selected node. " + er.Message, Log.Level.Error);
				throw er;
			}
		}

		#endregion "Copy and Paste"

		#region "Cut and Paste"

		/// <summary>
		/// Moves the existing source record to the end of the target's children. Unlike the other
		/// paste routines it has no try block, so exceptions reach the caller without being logged
		/// here.
		/// </summary>
		private bool CutPasteDefault(int SourceNodeID, int TargetNodeID)
		{
			int? tempParentID=null;

			//GetNode the target node
			NodeBase targetNode = GetEntireNode(TargetNodeID);
			//Cut-paste a measurement category under another measurement category is not allowed
			//So needed to check that the target node is not a measurement category
			if (targetNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
			{
				Log.Instance.LogMsg("Invalid paste. target node is a measurement category. A measurement category can not be a parent of another node", Log.Level.Error);
				return false;
			}

			NodeBase sourceNode = GetEntireNode(SourceNodeID);
			
			switch (sourceNode.TreeNodeType)
			{
				case NodeBusinessLogic.TreeNodeTypes.TreeNode:
					TreeNode treeNode = sourceNode as TreeNode;
					tempParentID = treeNode.ParentID;
					//It can't paste a measurement category to under tree node or database
					if (targetNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
					{
						Log.Instance.LogMsg("Invalid paste. only a measurement category can paste under selected node.", Log.Level.Error);
						return false;
					}

					//If the new parent is not the old parent, the node name must be checked under the new parent.
					if (tempParentID != TargetNodeID)
					{
						// ParentID is changed before the check so that NodeNameExsits looks under
						// the new parent. If the name clashes, the tree node object keeps the new
						// ParentID, but nothing is written.
						treeNode.ParentID = TargetNodeID;
						if (NodeNameExsits(treeNode, BLShared.UIModes.NewEntry))
						{
							Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
							return false;
						}
					}

					// ParentID is set again because the block above is skipped when the parent
					// does not change. A cut and paste onto the same parent therefore just moves
					// the node to the end of its siblings.
					treeNode.ParentID = TargetNodeID;
					treeNode.NodeOrder = GetNextOrderNumber(TargetNodeID);
					// The result of UpdateTreeNode is returned directly, so a failed update
					// reports false.
					return UpdateTreeNode(treeNode);
				case NodeBusinessLogic.TreeNodeTypes.Category:
					MeasurementNode category = sourceNode as MeasurementNode;
					tempParentID = category.ParentID;
                 
					//It can't paste a tree node under category
					if (targetNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
					{
						Log.Instance.LogMsg("Invalid paste. only a tree node can paste under selected node.", Log.Level.Error);
						return false;
					}

					//If the new parent is not the old parent, the node name must be checked under the new parent.
					if (tempParentID!= TargetNodeID)
					{
						category.ParentID = TargetNodeID;
						if (NodeNameExsits(category, BLShared.UIModes.NewEntry))
						{
							Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
							// Here the category's in-memory ParentID is put back to its old value
							// before returning.
							category.ParentID = tempParentID;
							return false;
						}
					}

					category.ParentID = TargetNodeID;
					category.NodeOrder = GetNextOrderNumber(TargetNodeID);
					return UpdateCategory(category);
				default:
					Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
					return false;
			}
		}

		/// <summary>
		/// Moves the source into the target's parent just above the target, then moves only the
		/// target down one place. Other siblings are not renumbered.
		/// </summary>
		private bool CutPasteAbove(int SourceNodeID, int TargetNodeID)
		{
			try
			{
				int? tempParentID = null;

				NodeBase sourceNode = GetEntireNode(SourceNodeID);
				NodeBase targetNode = GetEntireNode(TargetNodeID);
				NodeBase targetParent = null;

				switch (targetNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						TreeNode tn = targetNode as TreeNode;
						targetParent = GetNode(Convert.ToInt32(tn.ParentID));
						break;
					case NodeBusinessLogic.TreeNodeTypes.Category:

						MeasurementNode category = targetNode as MeasurementNode;
						targetParent = GetNode(Convert.ToInt32(category.ParentID));
						break;
					default:
						targetParent = targetNode;
						break;
				}
				switch (sourceNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						TreeNode treeNode = sourceNode as TreeNode;
						tempParentID = treeNode.ParentID;

						//It can't paste a measurement category to under tree node or database
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
						{
							Log.Instance.LogMsg("Invalid paste. only measurement category can paste above to the selected node.", Log.Level.Error);
							return false;
						}

						//If the new parent is not the old parent, the node name must be checked under the new parent.
						if (tempParentID != targetParent.NodeID)
						{
							treeNode.ParentID = targetParent.NodeID;
							if (NodeNameExsits(treeNode, BLShared.UIModes.NewEntry))
							{
								Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
								return false;
							}
						}

						treeNode.ParentID = targetParent.NodeID;
						// Example: target at order 3, the moved node gets order 2, and the target
						// is later set to 4. A target at 0 gives the moved node 0.
						treeNode.NodeOrder = (targetNode.NodeOrder == 0) ? 0 : targetNode.NodeOrder - 1;
						// The result of UpdateTreeNode is not checked. Once the switch is passed,
						// this method returns true.
						UpdateTreeNode(treeNode);
						break;
					case NodeBusinessLogic.TreeNodeTypes.Category:

						MeasurementNode category = sourceNode as MeasurementNode;
						tempParentID = category.ParentID;
						//It can't paste a tree node under category
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
						{
							Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
							return false;
						}

						//If the new parent is not the old parent, the node name must be checked under the new parent.
						if (tempParentID != targetParent.NodeID)
						{
							category.ParentID = targetParent.NodeID;
							if (NodeNameExsits(category, BLShared.UIModes.NewEntry))
							{
								Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
								return false;
							}
						}

						category.ParentID = targetParent.NodeID;
						category.NodeOrder = (targetNode.NodeOrder == 0) ? 0 : targetNode.NodeOrder - 1;
						UpdateCategory(category);
						break;
					default:
						Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
						return false;
				}
				//Here target node order must be increased by 1 because it has changes during the database changing process.
				targetNode.NodeOrder = targetNode.NodeOrder + 1;

				// The target's order is written back only for tree node and category targets. A
				// database target is left unchanged.
				if(targetNode.TreeNodeType== NodeBusinessLogic.TreeNodeTypes.TreeNode)
					UpdateTreeNode((targetNode as TreeNode));
				else if (targetNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
					UpdateCategory((targetNode as MeasurementNode));

				return true;
			}
			catch (Exception er)
			{
				Log.Instance.LogMsg("Error occured while trying to cut-paste the node above selected node. " + er.Message, Log.Level.Error);
				throw er;
			}
		}

		/// <summary>
		/// Moves the source just below the target in the target's parent. It bumps the orders of
		/// the cached views and then the database rows of the later siblings.
		/// </summary>
		private bool CutPasteBelow(int SourceNodeID, int TargetNodeID)
		{
			try
			{
				int? tempParentID = null;

				NodeBase sourceNode = GetEntireNode(SourceNodeID);
				NodeBase targetNode = GetEntireNode(TargetNodeID);
				NodeBase targetParent = null;

				switch (targetNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						TreeNode tn = targetNode as TreeNode;
						targetParent = GetNode(Convert.ToInt32(tn.ParentID));
						break;
					case NodeBusinessLogic.TreeNodeTypes.Category:

						MeasurementNode category = targetNode as MeasurementNode;
						targetParent = GetNode(Convert.ToInt32(category.ParentID));
						break;
					default:
						targetParent = targetNode;
						break;
				}
				switch (sourceNode.TreeNodeType)
				{
					case NodeBusinessLogic.TreeNodeTypes.TreeNode:
						TreeNode treeNode = sourceNode as TreeNode;
						tempParentID = treeNode.ParentID;

						//It can't paste a measurement category to under tree node or database
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
						{
							Log.Instance.LogMsg("Invalid paste. only measurement category can paste below to the selected node.", Log.Level.Error);
							return false;
						}

						//If the new parent is not the old parent, the node name must be checked under the new parent.
						if (tempParentID != targetParent.NodeID)
						{
							treeNode.ParentID = targetParent.NodeID;
							if (NodeNameExsits(treeNode, BLShared.UIModes.NewEntry))
							{
								Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
								return false;
							}
						}

						treeNode.ParentID = targetParent.NodeID;
						treeNode.NodeOrder = targetNode.NodeOrder + 1;
						// The cached child views of the new parent are shifted first. This needs
						// the parent and its children to be present in _TreeNodeList, or the paste
						// fails and is rethrown.
						IncreaseNodeOrder(Convert.ToInt32(treeNode.ParentID), Convert.ToInt32(treeNode.NodeOrder));
						UpdateTreeNode((treeNode as TreeNode));
						break;
					case NodeBusinessLogic.TreeNodeTypes.Category:
						MeasurementNode category = sourceNode as MeasurementNode;
						tempParentID = category.ParentID;
						if (targetParent.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.TreeNode)
						{
							Log.Instance.LogMsg("Invalid paste. only tree node can paste above to the selected node.", Log.Level.Error);
							return false;
						}

						//If the new parent is not the old parent, the node name must be checked under the new parent.
						if (tempParentID != targetParent.NodeID)
						{
							category.ParentID = targetParent.NodeID;
							if (NodeNameExsits(category, BLShared.UIModes.NewEntry))
							{
								Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
								return false;
							}
						}

						category.ParentID = targetParent.NodeID;
						// Example: target at 3, the category gets order 4, and cached siblings at
						// 4 or more move to 5 or more.
						category.NodeOrder = targetNode.NodeOrder + 1;
						IncreaseNodeOrder(Convert.ToInt32(category.ParentID), Convert.ToInt32(category.NodeOrder));
						UpdateCategory((category as MeasurementNode));
						break;
					default:
						Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
						return false;
				}
				// The moved node is written with its new order before this update runs, so node_id
				// is excluded to keep it at targetOrder+1. Example: target 3, the moved node stays
				// at 4 and the others at 4 and up become 5 and up.
				_sSQL = "update tbl_mast_nodes set node_order=node_order+1 where node_parentid={0} and node_order>{1} and node_id<>{2};";
				_sSQL = string.Format(_sSQL, targetParent.NodeID, targetNode.NodeOrder, SourceNodeID);
				ExecuteSQL(_sSQL);

				return true;
			}
			catch (Exception er)
			{
				Log.Instance.LogMsg("Error occured while trying to cut-paste the node below selected node. " + er.Message, Log.Level.Error);
				throw er;
			}
		}

		#endregion "Cut and Paste"

		#region "Public Methods"

		/// <summary>
		/// Renumbers only in memory: each cached child view of ParentID whose NodeOrder is at least
		/// CurrentOrder moves down one place. It returns true or throws.
		/// </summary>
		private bool IncreaseNodeOrder(int ParentID, int CurrentOrder)
		{
			try
			{
				// This only changes NodeOrder on the views cached in _TreeNodeList and issues no
				// SQL itself. ParentID and every child ID must be present in that cache. Any
				// failure is rethrown as GARRALIAException carrying only the message.
				NodeBaseView tnv = _TreeNodeList[ParentID] as NodeBaseView;
				// Example: CurrentOrder 4 with children at 3, 4 and 5 gives 3, 5 and 6. A child
				// before the insertion point keeps its place.
				for (int i = 0; i < tnv.ChildNodes.Count; i++)
				{
					NodeBaseView cnv = _TreeNodeList[tnv.ChildNodes[i]] as NodeBaseView;
					if (cnv.NodeOrder >= CurrentOrder)
					{
						cnv.NodeOrder = cnv.NodeOrder + 1;
					}
				}
				return true;
			}
			catch (Exception er)
			{
				throw new GARRALIAException(er.Message, "NodeDataAccess", "IncreaseNodeOrder(int ParentID, int CurrentOrder)");
			}
		}

		/// <summary>
		/// Adds the IDs of CurrentNode and all its descendants, as strings, to the caller's list in
		/// depth-first pre-order. Databases and tree nodes recurse into ChildNodes, and categories
		/// are leaves.
		/// </summary>
		private void GetNodeIDs(List<string> NodeIDs, NodeBase CurrentNode)
		{
			switch (CurrentNode.TreeNodeType)
			{
				case NodeBusinessLogic.TreeNodeTypes.Database:
					DatabaseNode currentDatabase = CurrentNode as DatabaseNode;
					NodeIDs.Add(currentDatabase.NodeID.ToString());
					for (int i = 0; i < currentDatabase.ChildNodes.Count; i++)
					{
						GetNodeIDs(NodeIDs, currentDatabase.ChildNodes[i] as NodeBase);
					}
					break;
				case NodeBusinessLogic.TreeNodeTypes.TreeNode:
					TreeNode currentTreeNode = CurrentNode as TreeNode;
					NodeIDs.Add(currentTreeNode.NodeID.ToString());
					for (int i = 0; i < currentTreeNode.ChildNodes.Count; i++)
					{
						GetNodeIDs(NodeIDs, currentTreeNode.ChildNodes[i] as NodeBase);
					}
					break;
				case NodeBusinessLogic.TreeNodeTypes.Category:
					NodeIDs.Add(CurrentNode.NodeID.ToString());
					break;
				default:
					// Any other node type adds nothing and stops the descent at that point.
					return;
			}
		}

		/// <summary>
		/// Parses each ID with Convert.ToInt32 and writes it back in invariant culture, so only
		/// integer text reaches the SQL IN list. Text that is not a number throws FormatException
		/// before any SQL runs. Example: "7" and " 12" give "7,12".
		/// </summary>
		private static string JoinNodeIDs(string[] NodeIDs)
		{
			return string.Join(",", NodeIDs.Select(id => Convert.ToInt32(id).ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// Counts the distinct soft_id values in the category detail rows of the given categories.
		/// Returns false when more than one sensor is involved, and true for one sensor or none.
		/// </summary>
		public bool CheckCategoriesAttachWithSameSensor(string[] CategoryIDs)
		{
			IDataReader rdr = null;
			bool bRet=true;
			_sSQL = string.Format("select count(a.soft_id) as sensor_count from (select soft_id from tbl_mast_categorydetail where node_id in ({0}) group by soft_id) a;",
				JoinNodeIDs(CategoryIDs));
			try
			{
				rdr=ExecuteReader(_sSQL); 
				// An empty result or a count of 0 or 1 leaves bRet true. Example: categories
				// linked to soft_ids 10 and 10 give 1, so the result is true; 10 and 11 give 2, so
				// it is false.
				if (rdr.Read() && Convert.ToInt32(rdr["sensor_count"].ToString())>1)
				{
					bRet = false;
				}
				rdr.Close();
				return bRet;

			}
			catch (Exception er)
			{
				throw er;
			}
			finally
			{
				// The reader is closed here as well, so it is released even when ExecuteReader or
				// Read throws.
				if (rdr != null) rdr.Close();
			}
		}

		/// <summary>
		/// Writes the same interval value and interval type onto the detail rows of every listed
		/// category in one update statement. It returns true or rethrows.
		/// </summary>
		public bool SetCategoryIntervels(int Intervel, NodeBusinessLogic.CategoryIntervels IntervelType, string[] CategoryIDs)
		{
			_sSQL = "update tbl_mast_categorydetail set cat_intervel={0},intervel_type={1} where node_id in ({2});";
			// The interval type is stored as the number that GetHashCode returns for the enum
			// member.
			_sSQL = string.Format(_sSQL, Intervel, IntervelType.GetHashCode(), JoinNodeIDs(CategoryIDs));
			try
			{
				ExecuteSQL(_sSQL);
				return true;
			}
			catch (Exception er)
			{
				throw er;
			}
		}

		/// <summary>
		/// Returns a node's full path from the root node of the database.
		/// </summary>
		/// <param name="NodeID">The node to find the path of.</param>
		/// <returns>The full path of the node.</returns>
		public string GetNodeFullPath(int NodeID)
		{
			try
			{
				// Uses the version that includes category names, and wraps any failure as a
				// GARRALIAException that names this overload.
				return GetNodeFullPath(NodeID, true);
			}
			catch (Exception er)
			{
				throw new GARRALIAException(er.Message, "NodeDataAccess", "GetNodeFullPath(int NodeID)");
			}
		}

		/// <summary>
		/// Returns a node's full path from the root node of the database.
		/// </summary>
		/// <param name="NodeID">The node to find the path of.</param>
		/// <param name="IncludeCategoryName">Does the path include the Measurement Category names.</param>
		/// <returns>The full path of the node.</returns>
		public string GetNodeFullPath(int NodeID, bool IncludeCategoryName)
		{
			// Walks up from NodeID through ParentID links, putting each name in front of the path
			// with a backslash between names. The walk stops at the database node or when GetNode
			// returns null.
			int CurrentNode = NodeID;
			string NodePath = string.Empty;
			NodeBase currentNode;
			try
			{
				while ((currentNode = GetNode(CurrentNode, false, false, false, false)) != null)
				{
					if (currentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
					{
						MeasurementNode CurrentCategory = currentNode as MeasurementNode;
						if (IncludeCategoryName)
						{
							if (NodePath == string.Empty) NodePath = CurrentCategory.NodeName;
							else NodePath = CurrentCategory.NodeName + "\\" + NodePath;
						}

						// With IncludeCategoryName false, the category's name is left out, but its
						// parent is still followed.
						CurrentNode = Convert.ToInt32(CurrentCategory.ParentID);
					}
					else if (currentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
					{
						TreeNode CurrentTreeNode = currentNode as TreeNode;
						if (NodePath == string.Empty) NodePath = CurrentTreeNode.NodeName;
						else NodePath = CurrentTreeNode.NodeName + "\\" + NodePath;
						CurrentNode = Convert.ToInt32(CurrentTreeNode.ParentID);
					}
					else if (currentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
					{
						if (NodePath == string.Empty) NodePath = currentNode.NodeName;
						else NodePath = currentNode.NodeName + "\\" + NodePath;
						// A database is the root, so the walk ends here after adding its name.
						break;
					}
				}
			}
			catch (Exception er)
			{
				throw new GARRALIAException(er.Message, "NodeDataAccess", "GetNodeFullPath(int NodeID, bool IncludeCategoryName)");
			}

			// Example: database "Plant" > tree node "Line1" > category "Temp" gives
			// "Plant\Line1\Temp", or "Plant\Line1" when category names are excluded.
			return NodePath;
		}

		/// <summary>
		/// Gets all of the root level nodes in the database.
		/// </summary>
		/// <returns>A list of all of the root level nodes in the database.</returns>
		public List<DatabaseView> GetDatabaseViews()
		{
			// A new NodeBusinessLogic is created on each call. The views keep the order of
			// RetrieveDatabases and carry only the ID and the name.
			NodeBusinessLogic bl = new NodeBusinessLogic();
			List<DatabaseNode> databases = bl.RetrieveDatabases();
			List<DatabaseView> databaseViews = new List<DatabaseView>();
			for (int i = 0; i < databases.Count; i++)
			{
				DatabaseView newDB = new DatabaseView();
				newDB.DatabaseID = databases[i].NodeID;
				newDB.DatabaseName = databases[i].NodeName;
				databaseViews.Add(newDB);
			}

			return databaseViews;
		}

		/// <summary>
		/// Walks up from ParentNodeID until it reaches a database and returns the last node passed
		/// before it, which is the top-level branch under the database. If ParentNodeID is already
		/// the database, it returns CurrentNodeID's node.
		/// </summary>
		public NodeBase GetTreeBranchParent(int CurrentNodeID, int ParentNodeID)
		{
			int? CurrentBranchID = CurrentNodeID;
			int? Parent = ParentNodeID;
			while (true)
			{
				// Each pass loads the current parent. Tree nodes and categories step one level up,
				// and reaching a database ends the walk.
				NodeBase parentNode = GetNode(Convert.ToInt32(Parent));
				if (parentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Database)
					break;
				if (parentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
				{
					TreeNode TN = parentNode as TreeNode;
					CurrentBranchID = TN.NodeID;
					Parent = TN.ParentID;
				}
				else if (parentNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
				{
					MeasurementNode MN = parentNode as MeasurementNode;
					CurrentBranchID = MN.NodeID;
					Parent = MN.ParentID;
				}
			}
			// Example: DB(1) > A(2) > B(3) > category(4), called with (4, 3). The walk visits 3
			// and then 2, stops at database 1, and returns node 2.
			return GetNode(Convert.ToInt32(CurrentBranchID));
		}

		#endregion "Public Methods"
	}//class
}//namespace
