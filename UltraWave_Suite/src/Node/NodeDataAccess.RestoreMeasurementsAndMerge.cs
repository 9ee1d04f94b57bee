/*
 * Restores downloaded measurement lists and merges a downloaded node tree into the database. Each
 * measurement list overload hands its items one by one to the single-measurement overload.
 * MergeEntireNode walks the tree depth first. A node found by its id and parent keeps that id. A
 * missing node is recreated under a chain of rescue folders, and its ancestors are rebuilt from
 * the flat SequentialList through FillStructure. NodeIDs, RescueIDs, CategoryIDs and Counter are
 * shared by every recursive call, and each child's ParentID is overwritten with its parent's
 * database id before the child is merged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using System.Linq;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Sensor;
using Npgsql;
using System.Data.Common;
using UltraWave_Suite.Base_Classes;
using static UltraWave_Suite.Base_Classes.BLShared;
using MySql.Data.MySqlClient;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : UltraWave_Suite.Database.DataAccess
    {
        #region Measurement Save

        /// <summary>
        /// Passes each temperature measurement, in list order, to the overload that takes a single
        /// measurement. An empty list returns true without any call. If one item throws, the loop
        /// stops, and the items before it have already been restored.
        /// </summary>
        private bool RestoreMeasurements(bool SaveAsNew, List<TemperatureMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Every exception is rethrown, including the one raised by a null list, so this
                // overload and the three below it never return false.
                throw ex;
            }
        }
        /// <summary>
        /// Humidity counterpart of the loop above, with the same order, empty-list and exception
        /// behaviour.
        /// </summary>
        private bool RestoreMeasurements(bool SaveAsNew, List<HumidityMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Extended-measurement counterpart of the loops above.
        /// </summary>
        private bool RestoreMeasurements(bool SaveAsNew, List<ExtendedMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Accelerometer-dynamic counterpart of the loops above.
        /// </summary>
        private bool RestoreMeasurements(bool SaveAsNew, List<AcceleroDynamicMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Statistics Counter)
        {
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region merge all

        /// <summary>
        /// Builds the ancestor chain of the node whose id is ChildParentID by following ParentID
        /// upward through FullList, prepending each node it finds. For example, with A(1, no
        /// parent), B(2, parent 1) and C(3, parent 2), a call with 3 inserts C, then B in front,
        /// then A in front, giving [A, B, C]. The requested node itself is part of the result.
        /// </summary>
        private void FillStructure(List<NodeBase> FullList, int ChildParentID, List<NodeBase> BranchList)
        {
            // Find scans in list order and stops at the first match. Reading NodeID.Value throws
            // if a node checked before the match has no id.
            NodeBase TempNodeBase = FullList.Find(delegate (NodeBase Nd)
            {
                return Nd.NodeID.Value == ChildParentID;
            });

            if (TempNodeBase != null)
            {
                // Inserting at index 0 while walking upward leaves the list ordered from the
                // topmost ancestor down to the requested node.
                BranchList.Insert(0, TempNodeBase);

                // Recursion ends at a node without a parent, or when a parent id is not in
                // FullList. The parent chain must not loop back on itself, or the recursion never
                // ends.
                if (TempNodeBase.ParentID.HasValue)
                {
                    FillStructure(FullList, TempNodeBase.ParentID.Value, BranchList);
                }
            }
        }

        /// <summary>
        /// Merges one downloaded node and then, depth first, its subtree. Existing nodes keep their
        /// ids. Missing ones are recreated under the rescue root &gt; GARRALIA270BranchNodeName
        /// &gt; "Download @ date" folders. NodeIDs maps device id to database id, and RescueIDs
        /// maps rescue-created database id to device id. SequentialList is the flat device-side
        /// node list used to rebuild ancestors, and CategoryIDs collects the ids of created
        /// categories. Returns true or throws.
        /// </summary>
        public bool MergeEntireNode(NodeBase CurrentNode, Hashtable NodeIDs, Hashtable OperatorIDs, IDbTransaction Trans, Statistics Counter, List<String> CategoryIDs, Hashtable RescueIDs, String TopParentName, List<NodeBase> SequentialList)
        {
            // Remains null if the rescue root is missing or any rescue save returns no id. The
            // null is then stored in NodeIDs and handed on to the operators and children.
            int? ChildDatabaseID = null;
            try
            {
                // Only Database and TreeNode get a case. Any other node type falls through to
                // return true, with no change and no NodeIDs entry.
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:

                        // Convert.ToInt32 turns a null id into 0, so a database node without a
                        // parent is looked up with parent 0.
                        DatabaseNode TempDatabaseNode = CurrentNode as DatabaseNode;

                        // if node exists, set id to old id and save operator
                        if (IsNodeExists(System.Convert.ToInt32(TempDatabaseNode.NodeID), System.Convert.ToInt32(TempDatabaseNode.ParentID)))
                        {
                            ChildDatabaseID = TempDatabaseNode.NodeID;
                        }
                        else
                        {
                            // if node doesnt exist, create new branch.
                            Log.Instance.LogMsg("inserting database node. info " + TempDatabaseNode.ToString(), Log.Level.Verbose);
                            NodeBusinessLogic BL = new NodeBusinessLogic();
                            // A missing node is saved under the rescue root, then under a folder
                            // named GARRALIA270BranchNodeName, then under a dated download folder.
                            // If any level returns no id, the later levels are not saved.
                            int? RootNodeID = BL.RetrieveRescueNodeID();
                            if (RootNodeID.HasValue)
                            {
                                int? BranchID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(RootNodeID), BLShared.GARRALIA270BranchNodeName, String.Empty, Trans);
                                if (BranchID.HasValue)
                                {
                                    // The "{0:d}" format uses the short date pattern of PCCulture,
                                    // so the folder name depends on that culture and on the
                                    // current day.
                                    int? BranchChildID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(BranchID), "Download @ " + string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now), String.Empty, Trans);
                                    if (BranchChildID.HasValue)
                                    {
                                        ChildDatabaseID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(BranchChildID), TempDatabaseNode.NodeName, String.Empty, Trans);

                                        // Counts one rescue node per recreated database node. The
                                        // folders created above are not counted.
                                        Counter.NewRescueNodes++;

                                        // RescueIDs is keyed by the new database id as text, and
                                        // its value is the device id. The Contains guard keeps
                                        // Hashtable.Add from throwing on a repeated key.
                                        if (!RescueIDs.Contains(ChildDatabaseID.ToString()))
                                            RescueIDs.Add(ChildDatabaseID.ToString(), TempDatabaseNode.NodeID.ToString());
                                    }
                                }
                            }
                        }

                        // Hashtable.Add throws ArgumentException if this device id has already
                        // been mapped. The mapping is stored before any child is merged.
                        NodeIDs.Add(TempDatabaseNode.NodeID.ToString(), ChildDatabaseID.ToString());

                        // restore operators
                        var OpBL = new OperatorBusinessLogic();
                        Log.Instance.LogMsg("restoring operator", Log.Level.Verbose);
                        // Operators are restored only for database nodes. They are attached to the
                        // existing or newly created database id, and a null id arrives as 0.
                        OpBL.RestoreOperators(System.Convert.ToInt32(ChildDatabaseID), TempDatabaseNode.Operators, OperatorIDs, Trans, Counter);


                        // Every child of a database node has to be a TreeNode. The as-cast gives
                        // null for any other type, and the next line then throws.
                        for (int i = 0; i < TempDatabaseNode.ChildNodes.Count; i++)
                        {
                            TreeNode TempTreeNode = TempDatabaseNode.ChildNodes[i] as TreeNode;

                            // The downloaded child is changed in place: its ParentID becomes the
                            // database id of this node. The existence check and the rescue id
                            // translation in the recursive call both depend on this.
                            TempTreeNode.ParentID = ChildDatabaseID;

                            if (!IsNodeExists(System.Convert.ToInt32(TempTreeNode.NodeID), System.Convert.ToInt32(TempTreeNode.ParentID)))
                            {
                                // Only nodes that are not yet in the database get a new order
                                // number at the end of the parent's children. Existing nodes keep
                                // their order.
                                TempTreeNode.NodeOrder = GetNextOrderNumber(System.Convert.ToInt32(ChildDatabaseID));
                            }

                            // Depth-first recursion. All of this child's subtree is merged before
                            // the next sibling, and the shared tables and Counter keep growing
                            // across calls.
                            MergeEntireNode(TempTreeNode, NodeIDs, OperatorIDs, Trans, Counter, CategoryIDs, RescueIDs, TopParentName, SequentialList);
                        }
                        break;

                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                        // The caller has already set ParentID to the parent's database id. For the
                        // root of the merge, ParentID is whatever the downloaded node holds.
                        TreeNode MergeTreeNode = CurrentNode as TreeNode;

                        if (IsNodeExists(System.Convert.ToInt32(MergeTreeNode.NodeID), System.Convert.ToInt32(MergeTreeNode.ParentID)))
                        {
                            // An existing node keeps its device id as its database id, which is
                            // why a device id can later be used to look up ancestors in
                            // SequentialList.
                            ChildDatabaseID = MergeTreeNode.NodeID;
                        }
                        else
                        {
                            // if node doesnt exist, create new branch and add here
                            Log.Instance.LogMsg("inserting tree node. info " + MergeTreeNode.ToString(), Log.Level.Verbose);
                            // Unlike the database case, the missing tree node goes under an extra
                            // folder named TopParentName and below a rebuilt copy of its ancestor
                            // chain.
                            NodeBusinessLogic BL = new NodeBusinessLogic();
                            int? RootNodeID = BL.RetrieveRescueNodeID();
                            if (RootNodeID.HasValue)
                            {
                                int? BranchID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(RootNodeID), BLShared.GARRALIA270BranchNodeName, String.Empty, Trans);
                                if (BranchID.HasValue)
                                {
                                    int? BranchChildID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(BranchID), "Download @ " + string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now), String.Empty, Trans);
                                    if (BranchChildID.HasValue)
                                    {
                                        int? NodeChildID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(BranchChildID), TopParentName, String.Empty, Trans);
                                        if (NodeChildID.HasValue)
                                        {
                                            List<NodeBase> TempList = new List<NodeBase>();

                                            int? parentID = null;

                                            // When the parent was itself created in a rescue
                                            // folder, its database id is mapped back to its device
                                            // id, so that it can be found in SequentialList.
                                            // Otherwise the parent id is used as it stands.
                                            // ParentID has to have a value here, because
                                            // parentID.Value throws on null.
                                            if (RescueIDs.Contains(MergeTreeNode.ParentID.ToString()))
                                                parentID = System.Convert.ToInt32(RescueIDs[MergeTreeNode.ParentID.ToString()]);
                                            else
                                                parentID = MergeTreeNode.ParentID;

                                            // Example: the device tree is Plant(10) > Line(11) >
                                            // Pump(12). Line was recreated as database id 500, so
                                            // RescueIDs["500"] = "11". Pump arrives with ParentID
                                            // 500, which is mapped back to 11, and TempList
                                            // becomes [Plant, Line].
                                            FillStructure(SequentialList, parentID.Value, TempList);


                                            int? TempParentID = NodeChildID;

                                            // Each ancestor in TempList is saved by name under the
                                            // one before it, starting from the TopParentName
                                            // folder. Each new id is recorded in RescueIDs
                                            // together with the ancestor's device id.
                                            for (int i = 0; i < TempList.Count; i++)
                                            {
                                                NodeBase TempNodeBase = TempList[i];
                                                int? TempNodeID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(TempParentID), TempNodeBase.NodeName, String.Empty, Trans);

                                                if (!RescueIDs.Contains(TempNodeID.ToString()))
                                                    RescueIDs.Add(TempNodeID.ToString(), TempNodeBase.NodeID.ToString());
                                                TempParentID = TempNodeID;
                                            }


                                            // The node is saved under the deepest recreated
                                            // ancestor. If TempList is empty, it goes directly
                                            // under the TopParentName folder.
                                            ChildDatabaseID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(TempParentID), MergeTreeNode.NodeName, String.Empty, Trans);

                                            Counter.NewRescueNodes++;

                                            if (!RescueIDs.Contains(ChildDatabaseID.ToString()))
                                                RescueIDs.Add(ChildDatabaseID.ToString(), MergeTreeNode.NodeID.ToString());
                                        }

                                    }
                                }
                            }
                        }

                        // Device id to database id mapping for the tree node. As above, a repeated
                        // device id makes Add throw.
                        NodeIDs.Add(MergeTreeNode.NodeID.ToString(), ChildDatabaseID.ToString());

                        // merge child nodes
                        for (int i = 0; i < MergeTreeNode.ChildNodes.Count; i++)
                        {
                            // Tree node children are merged recursively and category children are
                            // handled inline. Children of any other type are skipped.
                            if (MergeTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode TempTreeNode = MergeTreeNode.ChildNodes[i] as TreeNode;

                                TempTreeNode.ParentID = ChildDatabaseID;

                                if (!IsNodeExists(System.Convert.ToInt32(TempTreeNode.NodeID), System.Convert.ToInt32(TempTreeNode.ParentID)))
                                {
                                    TempTreeNode.NodeOrder = GetNextOrderNumber(System.Convert.ToInt32(ChildDatabaseID));
                                }

                                MergeEntireNode(TempTreeNode, NodeIDs, OperatorIDs, Trans, Counter, CategoryIDs, RescueIDs, TopParentName, SequentialList);
                            }
                            else if (MergeTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {

                                int? MergeCateogryNodeID = null;
                                int? CategoryNodeID = null;

                                // A category whose CategorySensor is null is skipped completely.
                                // It gets no NodeIDs entry and no counter change.
                                MeasurementNode TempNode = MergeTreeNode.ChildNodes[i] as MeasurementNode;
                                if (TempNode.CategoryDetail.CategorySensor != null)
                                {
                                    TempNode.NodeName = (MergeTreeNode.ChildNodes[i] as MeasurementNode).NodeName;
                                    var sb = new SensorBusinessLogic();
                                    // The category is merged only if a sensor with the same SoftID
                                    // can be found.
                                    if (sb.RetrieveSensor(TempNode.CategoryDetail.CategorySensor.SoftID) != null)
                                    {
                                        // Keeps the device id of the category before NodeID may be
                                        // replaced by the database id below. The NodeIDs entry at
                                        // the end of this branch needs it as its key.
                                        MergeCateogryNodeID = TempNode.NodeID;

                                        TempNode.ParentID = ChildDatabaseID;

                                        // Looks for a category under the database parent that uses
                                        // the same sensor SoftID. A match is reused instead of
                                        // creating a new one.
                                        int? CategoryID = IsCategoryExists(System.Convert.ToInt32(TempNode.ParentID), TempNode.CategoryDetail.CategorySensor.SoftID);

                                        if (CategoryID.HasValue)
                                        {
                                            TempNode.NodeID = CategoryID;

                                            // Only the Accelerometer_Extended and
                                            // Ultrasound_Extended groups write their detail back
                                            // onto the existing category. For other groups the
                                            // existing category is reused unchanged.
                                            if (TempNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended ||
                                                TempNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                                            {
                                                TempNode.CategoryDetail.CategoryID = TempNode.NodeID;
                                                Log.Instance.LogMsg("updating categorydetail. info " + TempNode.CategoryDetail.ToString(), Log.Level.Verbose);
                                                UpdateCategoryDetail(TempNode, Trans);
                                            }
                                            CategoryNodeID = TempNode.NodeID;
                                        }
                                        else
                                        {
                                            // The category goes to the rescue folder only when
                                            // GetChildNodeType of the parent returns
                                            // TreeNode. Otherwise it is created directly
                                            // under the parent.
                                            if (GetChildNodeType(System.Convert.ToInt32(ChildDatabaseID)) == NodeBusinessLogic.ChildNodeTypes.TreeNode)
                                            {
                                                // insert in rescue node
                                                NodeBusinessLogic BL = new NodeBusinessLogic();
                                                // Same rescue chain as in the tree node case: the
                                                // rescue root, then the GARRALIA270BranchNodeName
                                                // folder, then the dated folder, then TopParentName,
                                                // then the rebuilt ancestors. The category is saved
                                                // at the end of that chain instead of a tree node.
                                                int? RootNodeID = BL.RetrieveRescueNodeID();
                                                if (RootNodeID.HasValue)
                                                {
                                                    int? BranchID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(RootNodeID), BLShared.GARRALIA270BranchNodeName, String.Empty, Trans);
                                                    if (BranchID.HasValue)
                                                    {
                                                        int? BranchChildID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(BranchID), "Download @ " + string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now), String.Empty, Trans);
                                                        if (BranchChildID.HasValue)
                                                        {
                                                            int? NodeChildID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(BranchChildID), TopParentName, String.Empty, Trans);
                                                            if (NodeChildID.HasValue)
                                                            {
                                                                List<NodeBase> TempList = new List<NodeBase>();

                                                                int? parentID = null;

                                                                // ParentID was just set to the database id of the
                                                                // tree node. A rescue-created id is mapped back to
                                                                // its device id before the ancestor lookup.
                                                                if (RescueIDs.Contains(TempNode.ParentID.ToString()))
                                                                    parentID = System.Convert.ToInt32(RescueIDs[TempNode.ParentID.ToString()]);
                                                                else
                                                                    parentID = TempNode.ParentID;

                                                                FillStructure(SequentialList, parentID.Value, TempList);

                                                                int? TempParentID = NodeChildID;

                                                                for (int j = 0; j < TempList.Count; j++)
                                                                {
                                                                    NodeBase TempNodeBase = TempList[j];
                                                                    int? TempNodeID = BL.SaveTreeNodeAndRetrieveID(System.Convert.ToInt32(TempParentID), TempNodeBase.NodeName, String.Empty, Trans);

                                                                    if (!RescueIDs.Contains(TempNodeID.ToString()))
                                                                        RescueIDs.Add(TempNodeID.ToString(), TempNodeBase.NodeID.ToString());

                                                                    TempParentID = TempNodeID;
                                                                }

                                                                // If the chain ends without an id, the category is
                                                                // not saved. CategoryNodeID then stays null and is
                                                                // mapped as such.
                                                                if (TempParentID.HasValue)
                                                                {
                                                                    Log.Instance.LogMsg("inserting measurement node. info " + TempNode.ToString(), Log.Level.Verbose);

                                                                    int? sr = null;
                                                                    int? f1 = null;
                                                                    int? f2 = null;
                                                                    int? m2 = null;
                                                                    // Record time defaults to 1. The downloaded value
                                                                    // replaces it only when it is present and greater
                                                                    // than zero, so 0 and negative values stay 1.
                                                                    int? recTime = 1;

                                                                    if (TempNode.CategoryDetail.Samplerate.HasValue) sr = TempNode.CategoryDetail.Samplerate.Value;
                                                                    if (TempNode.CategoryDetail.Filter_mk1.HasValue) f1 = TempNode.CategoryDetail.Filter_mk1.Value;
                                                                    if (TempNode.CategoryDetail.Filter_mk2.HasValue) f2 = TempNode.CategoryDetail.Filter_mk2.Value;
                                                                    if (TempNode.CategoryDetail.Mixer_mk2.HasValue) m2 = TempNode.CategoryDetail.Mixer_mk2.Value;
                                                                    if (TempNode.CategoryDetail.Recordtime.HasValue && TempNode.CategoryDetail.Recordtime > 0) recTime = TempNode.CategoryDetail.Recordtime;

                                                                    // Only the name, the parent, the sensor and the
                                                                    // acquisition settings come from the downloaded
                                                                    // detail. The remaining arguments are passed as
                                                                    // fixed nulls and false.
                                                                    CategoryNodeID = BL.SaveCategoryAndRetrieveID(
                                                                    TempNode.NodeName,
                                                                    System.Convert.ToInt32(TempParentID),
                                                                    TempNode.CategoryDetail.CategorySensor.SoftID,
                                                                    sr,
                                                                    f1,
                                                                    f2,
                                                                    m2,
                                                                    TempNode.CategoryDetail.Emissivity,
                                                                    recTime,
                                                                    TempNode.CategoryDetail.Sensivity,
                                                                    TempNode.CategoryDetail.Volume,
                                                                    null,
                                                                    null,
                                                                    null,
                                                                    false,
                                                                    null,
                                                                    null,
                                                                    null,
                                                                    Trans
                                                                    );


                                                                    // CategoryIDs collects every newly created category
                                                                    // id as text. Reused categories are not added.
                                                                    CategoryIDs.Add(CategoryNodeID.ToString());


                                                                    Counter.NewRescueNodes++;
                                                                }
                                                            }

                                                        }
                                                    }
                                                }

                                            }

                                            else
                                            {
                                                // When the parent's children are not tree nodes, the
                                                // category is created directly under the parent, at
                                                // the end of its order.
                                                TempNode.NodeOrder = GetNextOrderNumber(System.Convert.ToInt32(ChildDatabaseID));
                                                Log.Instance.LogMsg("inserting measurement node. info " + TempNode.ToString(), Log.Level.Verbose);

                                                // Here only a null or zero record time is replaced
                                                // by 1. A negative value is kept, unlike in the
                                                // rescue branch.
                                                if (TempNode.CategoryDetail.Recordtime == null || TempNode.CategoryDetail.Recordtime == 0)
                                                {
                                                    TempNode.CategoryDetail.Recordtime = 1;
                                                }

                                                CategoryNodeID = SaveCategoryNode(TempNode, false, Trans);

                                                CategoryIDs.Add(CategoryNodeID.ToString());

                                                // A category placed under a rescue-created parent
                                                // counts as a rescue node. Any other new category
                                                // counts as a new category.
                                                if (RescueIDs.Contains(TempNode.ParentID.ToString()))
                                                    Counter.NewRescueNodes++;
                                                else
                                                    Counter.NewCategories++;
                                            }
                                        }


                                        // Maps the device category id to the reused or new
                                        // database id. Add throws if that device id is already
                                        // mapped.
                                        NodeIDs.Add(MergeCateogryNodeID.ToString(), CategoryNodeID.ToString());
                                    }
                                    else
                                    {
                                        // Each missing sensor overwrites this field, so after the
                                        // merge it describes only the last category skipped for
                                        // this reason.
                                        Counter.SoftIDMissing = "Name - " + TempNode.NodeName + " SoftID - " + TempNode.CategoryDetail.CategorySensor.SoftID;

                                    }
                                }
                            }
                        }
                        break;
                }

                // The whole merge returns true or throws. It never returns false.
                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure, including a duplicate NodeIDs key or a failed cast, is rethrown to
                // the caller that owns Trans.
                throw ex;
            }
        }
        #endregion
    }
}
