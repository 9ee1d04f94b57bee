/*
 * Merges an imported node hierarchy into the open database, and inserts and updates database and
 * tree nodes. MergeEntireNode340 walks the hierarchy depth first. It matches each database or tree
 * node by Guid under its new parent and reuses the id it finds; otherwise it creates the node
 * below a chain that starts at the rescue node: a branch node, a dated download node, the top
 * parent name, then the node's rebuilt ancestor path. Category children are matched by sensor
 * SoftID under the new parent and inserted when none is found. Old-to-new id pairs and counts are
 * gathered in the caller's hashtables and Statistics object, which all recursive calls share. The
 * CRUD methods write raw SQL text on SQLite and go through PersistenceFacade on other database
 * types, then store the node images.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using  Npgsql;
using MySql.Data.MySqlClient;


using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;

using UltraWave_Suite.Database;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.SystemImage;


namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        #region Class Properties

        #endregion

        #region Class SQLs


        #endregion

        #region Class Methods

        #region ---------------------------------M E R G E   ---------------------------------

        /// <summary>
        /// Every hashtable, list and counter passed in is filled as the tree is walked, so one set
        /// should cover a whole merge. RootNodeIDs, NodeIDs and RescueIDs use Hashtable.Add, which
        /// throws on a duplicate key. A repeated old id therefore fails the merge unless the code
        /// first checks it with Contains, as it does for RescueIDs.
        /// </summary>
        public bool MergeEntireNode340(NodeBase CurrentNode,
                                       Hashtable RootNodeIDs, Hashtable NodeIDs, 
                                       Hashtable OperatorIDs, Hashtable GreaseIDs,
                                       Hashtable GreaseGunIDs, IDbTransaction Trans,
                                       Statistics Counter, List<string> CategoryIDs, 
                                       Hashtable RescueIDs, string TopParentName,
                                       List<NodeBase> SequentialList)
        {
            // Holds the id the current node has in this database, whether it was matched or newly
            // created; children are re-parented to it. It stays null if any step of the rescue
            // chain returns null.
            int? TempNewCategoryID = null;
            try
            {

                // Only database and tree nodes are handled at this level; category nodes are
                // handled inline as children of a tree node, and any other type falls through to
                // the default case and does nothing.
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:
                        DatabaseNode TempNode = CurrentNode as DatabaseNode;
                        int? TempNodeID = null;
                        // When IsNodeExists340 reports a match for this Guid under the node's
                        // ParentID, the id it wrote into TempNodeID is reused and nothing is
                        // inserted.
                        if (IsNodeExists340(TempNode.Guid, Convert.ToInt32(TempNode.ParentID), ref TempNodeID))
                            TempNewCategoryID = TempNodeID;
                        else
                        {
                            Log.Instance.LogMsg("inserting database node. info " + TempNode.ToString(), Log.Level.Verbose);
                            // An unmatched database node is never inserted beside its parent; it
                            // is always created under the rescue node. If RetrieveRescueNodeID
                            // returns null, nothing is created and TempNewCategoryID stays null.
                            NodeBusinessLogic TBL = new NodeBusinessLogic();
                            int? RescueNodeID = TBL.RetrieveRescueNodeID();
                            if ((RescueNodeID != null))
                            {
                                // Each SaveTreeNodeAndRetrieveID call returns the id that becomes
                                // the parent of the next call. This builds rescue node, then the
                                // branch node, then "Download @ " plus today's short date in
                                // BLShared.PCCulture ("{0:d}"), then the node's own name.
                                int? BranchNodeID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(RescueNodeID), BLShared.GARRALIA270BranchNodeName, string.Empty, Trans);
                                if ((BranchNodeID != null))
                                {
                                    int? DateNodeID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(BranchNodeID), "Download @ " + string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now), string.Empty, Trans);
                                    if ((DateNodeID != null))
                                    {
                                        TempNewCategoryID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(DateNodeID), TempNode.NodeName, string.Empty, Trans);
                                        Counter.NewRescueNodes += 1;
                                        // RescueIDs maps each new id created under the rescue
                                        // branch, as a string, back to the imported NodeID. The
                                        // Contains check keeps Hashtable.Add from throwing when a
                                        // save returns an id already recorded.
                                        if ((!RescueIDs.Contains(TempNewCategoryID.ToString())))
                                            RescueIDs.Add(TempNewCategoryID.ToString(), TempNode.NodeID.ToString());
                                    }
                                }
                            }
                        }
                        // Records imported database node id to its id here, whether matched or
                        // created; a repeated imported id makes Add throw.
                        RootNodeIDs.Add(TempNode.NodeID.ToString(), TempNewCategoryID.ToString());

                        OperatorBusinessLogic TempOBL = new OperatorBusinessLogic();

                        Log.Instance.LogMsg("restoring operator", Log.Level.Verbose);
                        // Operators are restored under the new database node id and share
                        // OperatorIDs and Counter with the rest of the merge. A null
                        // TempNewCategoryID reaches it as 0, because Convert.ToInt32 of a null
                        // value returns 0.
                        TempOBL.RestoreOperators(Convert.ToInt32(TempNewCategoryID), TempNode.Operators, OperatorIDs, Trans, Counter);

                        // Each child's ParentID is switched to the new id before the existence
                        // check and the recursion. Both then search under this database's parent,
                        // not the imported one.
                        for (int i = 0; i < TempNode.ChildNodes.Count; i++)
                        {
                            TreeNode t = TempNode.ChildNodes[i] as TreeNode;
                            t.ParentID = TempNewCategoryID;

                            // Only children not yet present get a NodeOrder, the next number under
                            // the new parent, so matched children keep their stored order.
                            if (!IsNodeExists340(t.Guid, Convert.ToInt32(t.ParentID), ref TempNodeID))
                                t.NodeOrder = GetNextOrderNumber(Convert.ToInt32(TempNewCategoryID));


                            // Recursion is depth first: a child's whole subtree is merged before
                            // the next sibling is looked at.
                            MergeEntireNode340(t, RootNodeIDs, NodeIDs, OperatorIDs,
                                            GreaseIDs, GreaseGunIDs, Trans, Counter,
                                            CategoryIDs, RescueIDs, TopParentName, SequentialList);
                        }

                        break;
                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:

                        // Same match-or-create step as the database case, except that a created
                        // tree node gets its imported ancestor path rebuilt under the rescue
                        // branch.
                        TreeNode CurrentTreeNode = CurrentNode as TreeNode;
                        int? TempTreeID = null;
                        if (IsNodeExists340(CurrentTreeNode.Guid, Convert.ToInt32(CurrentTreeNode.ParentID), ref TempTreeID))
                            TempNewCategoryID = TempTreeID;
                        else
                        {
                            Log.Instance.LogMsg("inserting tree node. info " + CurrentTreeNode.ToString(), Log.Level.Verbose);
                            NodeBusinessLogic TBL = new NodeBusinessLogic();
                            int? RescueNodeID = TBL.RetrieveRescueNodeID();
                            if ((RescueNodeID != null))
                            {
                                int? BranchNodeID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(RescueNodeID), BLShared.GARRALIA270BranchNodeName, string.Empty, Trans);
                                if ((BranchNodeID != null))
                                {
                                    int? DateNodeID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(BranchNodeID), "Download @ " + string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now), string.Empty, Trans);
                                    if ((DateNodeID != null))
                                    {
                                        // Adds a node named TopParentName under the dated download
                                        // node; the rebuilt path hangs below it.
                                        int? TopParentID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(DateNodeID), TopParentName, string.Empty, Trans);
                                        if ((TopParentID != null))
                                        {
                                            List<NodeBase> TempList = new List<NodeBase>();
                                            int? CheckSelfParentID = null;
                                            // The parent id may already be a new rescue id, set by
                                            // the re-parenting step of the recursion. RescueIDs
                                            // then turns it back into the imported id. For
                                            // example, if the parent was created here as 57 and
                                            // RescueIDs["57"] is "12", lookup uses 12; otherwise
                                            // the ParentID is used as it is.
                                            if (RescueIDs.Contains(CurrentTreeNode.ParentID.ToString()))
                                                CheckSelfParentID = Convert.ToInt32(RescueIDs[CurrentTreeNode.ParentID.ToString()]);
                                            else
                                                CheckSelfParentID = CurrentTreeNode.ParentID;

                                            // FillStructure is given SequentialList and the parent
                                            // id and fills TempList; the loop below takes its
                                            // entries in order as successive levels of the path.
                                            FillStructure(SequentialList, CheckSelfParentID.Value, TempList);

                                            // PathNodeID starts at the top parent node and moves
                                            // one level down for each TempList entry. With an
                                            // empty TempList the node lands directly under the top
                                            // parent node.
                                            int? PathNodeID = TopParentID;
                                            for (int i = 0; i < TempList.Count; i++)
                                            {
                                                NodeBase b = TempList[i];
                                                // This overload also passes the entry's Guid. Each
                                                // path node created is recorded in RescueIDs against
                                                // its imported NodeID, so descendants processed
                                                // later can map back through it.
                                                int? TempPathNodeID = TBL.SaveTreeNodeAndRetrieveID(b.Guid, Convert.ToInt32(PathNodeID), b.NodeName, string.Empty, Trans);
                                                if (!RescueIDs.Contains(TempPathNodeID.ToString()))
                                                    RescueIDs.Add(TempPathNodeID.ToString(), b.NodeID.ToString());

                                                PathNodeID = TempPathNodeID;
                                            }

                                            // The node itself goes under the deepest path node
                                            // with its own Guid and name, and is counted as one
                                            // new rescue node.
                                            TempNewCategoryID = TBL.SaveTreeNodeAndRetrieveID(CurrentTreeNode.Guid, Convert.ToInt32(PathNodeID), CurrentTreeNode.NodeName, string.Empty, Trans);
                                            Counter.NewRescueNodes += 1;
                                            if ((!RescueIDs.Contains(TempNewCategoryID.ToString())))
                                                RescueIDs.Add(TempNewCategoryID.ToString(), CurrentTreeNode.NodeID.ToString());
                                        }
                                    }
                                }
                            }
                        }
                        // Imported tree node id to its id here. Categories below are added to this
                        // same table under their own imported ids.
                        NodeIDs.Add(CurrentTreeNode.NodeID.ToString(), TempNewCategoryID.ToString());
                        for (int i = 0; (i < CurrentTreeNode.ChildNodes.Count); i++)
                        {
                            // Tree node children recurse; category children are merged inline
                            // here; any other child type is skipped.
                            if ((CurrentTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode))
                            {
                                TreeNode Tn = CurrentTreeNode.ChildNodes[i] as TreeNode;
                                Tn.ParentID = TempNewCategoryID;

                                if (!IsNodeExists340(Tn.Guid, Convert.ToInt32(Tn.ParentID), ref TempTreeID))
                                    Tn.NodeOrder = GetNextOrderNumber(Convert.ToInt32(TempNewCategoryID));

                                MergeEntireNode340(Tn, RootNodeIDs, NodeIDs, OperatorIDs, GreaseIDs,
                                                GreaseGunIDs, Trans, Counter, CategoryIDs, RescueIDs,
                                                TopParentName, SequentialList);
                            }
                            else if ((CurrentTreeNode.ChildNodes[i].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category))
                            {
                                // OldCategoryID keeps the imported id because Ct.NodeID may be
                                // overwritten with the matched id below. TempCategoryID receives
                                // the resulting id, and stays null if the rescue chain breaks.
                                int? OldCategoryID = null;
                                int? TempCategoryID = null;
                                MeasurementNode Ct = CurrentTreeNode.ChildNodes[i] as MeasurementNode;
                                // A category whose detail has no sensor is skipped entirely: it
                                // gets no name change, no save, no NodeIDs entry and no count.
                                if ((Ct.CategoryDetail.CategorySensor != null))
                                {
                                    // The node name is taken from the sensor flags. An extended
                                    // sensor gets a suffix only when a dynamic flag is set, and
                                    // otherwise keeps its imported name. A non-extended sensor is
                                    // first renamed to SensorName, then given a suffix if a static
                                    // flag is set. For example, SensorName "S1" with IsStaticRaw
                                    // becomes "S1(ST-Rw)".
                                    if (Ct.CategoryDetail.CategorySensor.IsExtended)
                                    {
                                        if (Ct.CategoryDetail.CategorySensor.IsDynamicHeterodyned)
                                            Ct.NodeName = Ct.CategoryDetail.CategorySensor.SensorName + "(DY-Ht)";
                                        else if (Ct.CategoryDetail.CategorySensor.IsDynamicRaw)
                                            Ct.NodeName = Ct.CategoryDetail.CategorySensor.SensorName + "(DY-Rw)";
                                    }
                                    else
                                    {
                                        Ct.NodeName = Ct.CategoryDetail.CategorySensor.SensorName;
                                        if ((Ct.CategoryDetail.CategorySensor.IsStaticHeterodyned))
                                            Ct.NodeName = Ct.CategoryDetail.CategorySensor.SensorName + "(ST-Ht)";
                                        else if ((Ct.CategoryDetail.CategorySensor.IsStaticRaw))
                                            Ct.NodeName = Ct.CategoryDetail.CategorySensor.SensorName + "(ST-Rw)";
                                    }

                                    SensorBusinessLogic SBL = new SensorBusinessLogic();
                                    // The category is merged only if a sensor with the same SoftID
                                    // exists in this database. Otherwise Counter.SoftIDMissing is
                                    // set to the name and SoftID. That is a plain assignment, so
                                    // after the merge it holds only the last missing one.
                                    if ((SBL.RetrieveSensor(Ct.CategoryDetail.CategorySensor.SoftID) != null))
                                    {
                                        OldCategoryID = Ct.NodeID;
                                        Ct.ParentID = TempNewCategoryID;
                                        // The category counts as existing when IsCategoryExists
                                        // finds one with the same SoftID under the new parent;
                                        // that id is then used in place of the imported one.
                                        int? TempID = IsCategoryExists(Convert.ToInt32(Ct.ParentID), Ct.CategoryDetail.CategorySensor.SoftID);
                                        if ((TempID != null))
                                        {
                                            Ct.NodeID = TempID;

                                            // Only for these four sensor groups does a matched
                                            // category get its detail written over; for any other
                                            // group the stored category is left as it is.
                                            if ((Ct.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                                                || (Ct.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                                                || (Ct.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Iso10816)
                                                || (Ct.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended))
                                            {
                                                // The detail's CategoryID is pointed at the matched
                                                // id before UpdateCategoryDetail is called, so the
                                                // detail carries the id of the category that already
                                                // exists.
                                                Ct.CategoryDetail.CategoryID = Ct.NodeID;
                                                Log.Instance.LogMsg("updating categorydetail. info " + Ct.CategoryDetail.ToString(), Log.Level.Verbose);
                                                UpdateCategoryDetail(Ct, Trans);
                                            }
                                            TempCategoryID = Ct.NodeID;
                                        }
                                        else
                                        {
                                            // When GetChildNodeType reports that the new parent's
                                            // children are tree nodes, the category is not placed
                                            // beside them. It is created under the rescue branch,
                                            // on the same rescue, branch, date, top parent and
                                            // path chain used for tree nodes.
                                            if (GetChildNodeType(Convert.ToInt32(TempNewCategoryID)) == NodeBusinessLogic.ChildNodeTypes.TreeNode)
                                            {
                                                NodeBusinessLogic TBL = new NodeBusinessLogic();
                                                int? RescueNodeID = TBL.RetrieveRescueNodeID();
                                                if ((RescueNodeID != null))
                                                {
                                                    int? BranchNodeID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(RescueNodeID), BLShared.GARRALIA270BranchNodeName, string.Empty, Trans);
                                                    if ((BranchNodeID != null))
                                                    {
                                                        int? DateNodeID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(BranchNodeID), "Download @ " + string.Format(BLShared.PCCulture, "{0:d}", System.DateTime.Now), string.Empty, Trans);
                                                        if ((DateNodeID != null))
                                                        {
                                                            int? TopParentID = TBL.SaveTreeNodeAndRetrieveID(Convert.ToInt32(DateNodeID), TopParentName, string.Empty, Trans);
                                                            if ((TopParentID != null))
                                                            {
                                                                List<NodeBase> TempList = new List<NodeBase>();
                                                                int? CheckSelfParentID = null;
                                                                // Maps the parent back to its imported id through
                                                                // RescueIDs, in the same way as for tree nodes, so
                                                                // FillStructure receives an id found in
                                                                // SequentialList.
                                                                if (RescueIDs.Contains(Ct.ParentID.ToString()))
                                                                    CheckSelfParentID = Convert.ToInt32(RescueIDs[Ct.ParentID.ToString()]);
                                                                else
                                                                    CheckSelfParentID = Ct.ParentID;

                                                                FillStructure(SequentialList, CheckSelfParentID.Value, TempList);

                                                                int? PathNodeID = TopParentID;
                                                                for (int j = 0; j < TempList.Count; j++)
                                                                {
                                                                    NodeBase b = TempList[j];
                                                                    int? TempPathNodeID = TBL.SaveTreeNodeAndRetrieveID(b.Guid, Convert.ToInt32(PathNodeID), b.NodeName, string.Empty, Trans);
                                                                    if (!RescueIDs.Contains(TempPathNodeID.ToString()))
                                                                        RescueIDs.Add(TempPathNodeID.ToString(), b.NodeID.ToString());

                                                                    PathNodeID = TempPathNodeID;
                                                                }

                                                                // A null PathNodeID means a path save returned no
                                                                // id; the category is then not saved and
                                                                // TempCategoryID stays null.
                                                                if ((PathNodeID != null))
                                                                {
                                                                    Log.Instance.LogMsg("inserting measurement node. info " + Ct.ToString(), Log.Level.Verbose);
                                                                    // Optional detail values are copied only when
                                                                    // present and passed to SaveCategoryAndRetrieveID as
                                                                    // nulls otherwise. LoggingTime defaults to 1 and is
                                                                    // replaced only by a positive Recordtime: a null, 0
                                                                    // or negative Recordtime gives 1, and 30 gives 30.
                                                                    int? Samplerate = null;
                                                                    int? FGainI = null;
                                                                    int? FGainZ = null;
                                                                    int? MixerZ = null;
                                                                    int? LoggingTime = 1;
                                                                    if (Ct.CategoryDetail.Samplerate != null)
                                                                        Samplerate = Ct.CategoryDetail.Samplerate;

                                                                    if (Ct.CategoryDetail.Filter_mk1 != null)
                                                                        FGainI = Ct.CategoryDetail.Filter_mk1;

                                                                    if (Ct.CategoryDetail.Filter_mk2 != null)
                                                                        FGainZ = Ct.CategoryDetail.Filter_mk2;

                                                                    if (Ct.CategoryDetail.Mixer_mk2 != null)
                                                                        MixerZ = Ct.CategoryDetail.Mixer_mk2;

                                                                    if (Ct.CategoryDetail.Recordtime != null)
                                                                        if (Ct.CategoryDetail.Recordtime > 0)
                                                                            LoggingTime = Ct.CategoryDetail.Recordtime;


                                                                    // The arguments are positional; the trailing nulls
                                                                    // and false are passed as they stand, with Trans
                                                                    // last, so adding or reordering parameters of
                                                                    // SaveCategoryAndRetrieveID means checking every
                                                                    // position here.
                                                                    TempCategoryID = TBL.SaveCategoryAndRetrieveID(Ct.NodeName, Convert.ToInt32(PathNodeID),
                                                                                                                   Ct.CategoryDetail.CategorySensor.SoftID,
                                                                                                                   Samplerate, FGainI, FGainZ,
                                                                                                                   MixerZ, Ct.CategoryDetail.Emissivity,
                                                                                                                   LoggingTime, Ct.CategoryDetail.Sensivity,
                                                                                                                   Ct.CategoryDetail.Volume, null, null, null,
                                                                                                                   false, null, null, null, Trans);

                                                                    // New category ids are listed in CategoryIDs; a
                                                                    // rescue-placed category is counted as a new rescue
                                                                    // node.
                                                                    CategoryIDs.Add(TempCategoryID.ToString());
                                                                    Counter.NewRescueNodes += 1;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The normal case: the category is appended after
                                                // the parent's existing children and saved directly
                                                // under the new parent.
                                                Ct.NodeOrder = GetNextOrderNumber(Convert.ToInt32(TempNewCategoryID));
                                                Log.Instance.LogMsg("inserting measurement node. info " + Ct.ToString(), Log.Level.Verbose);

                                                // A null or zero Recordtime is set to 1 on the
                                                // detail object itself, so the caller's
                                                // MeasurementNode is changed too, not just the saved
                                                // row.
                                                if ((Ct.CategoryDetail.Recordtime == null) || Ct.CategoryDetail.Recordtime == 0)
                                                    Ct.CategoryDetail.Recordtime = 1;

                                                TempCategoryID = SaveCategoryNode(Ct, false, Trans);

                                                CategoryIDs.Add(TempCategoryID.ToString());
                                                // The count depends on where the parent lives. A
                                                // parent whose id is a key in RescueIDs was created
                                                // under the rescue branch, so the category counts as
                                                // a rescue node; otherwise it counts as a new
                                                // category.
                                                if ((RescueIDs.Contains(Ct.ParentID.ToString())))
                                                    Counter.NewRescueNodes += 1;
                                                else
                                                    Counter.NewCategories += 1;
                                            }
                                        }
                                        // Maps the imported category id to its matched or new id.
                                        // If the rescue chain stopped early this records a null
                                        // id, and a repeated imported id makes Add throw.
                                        NodeIDs.Add(OldCategoryID.ToString(), TempCategoryID.ToString());
                                    }
                                    else
                                        Counter.SoftIDMissing = "Name - " + Ct.NodeName + " SoftID - " + Ct.CategoryDetail.CategorySensor.SoftID;

                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Returns true whenever no exception escapes; failures are never reported as
                // false, only as the rethrown exception.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion ---------------------------------M E R G E   ---------------------------------

        #region DATABASE CRUD

        /// <summary>
        /// Inserts a database node and returns its new id, or null when no id could be read. A null
        /// ParentID is replaced first with GetRootParentID. On SQLite the insert uses the given
        /// Trans; elsewhere the PersistenceFacade path saves the icon under
        /// _Database.CurrentTransaction and does not use Trans.
        /// </summary>
        private int? SaveDatabaseNode(DatabaseNode CurrentDatabase, IDbTransaction Trans)
        {
            IDataReader Reader = null;
            int? NewNodeID = null;
            int? ParentID = CurrentDatabase.ParentID;


            if ((ParentID == null))
                CurrentDatabase.ParentID = GetRootParentID();

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Only node_name is bound as a parameter. Key, parent id and order are formatted
                // straight into the SQL text, so they must be numeric values. A null ParentID
                // would format as nothing, which is why it is filled in above.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_key, node_parentid, node_order) values (@node_name,{0},{1},{2});";
                // The enum's GetHashCode is stored as node_key; for an int-backed enum that is its
                // numeric value.
                _sSQL = string.Format(_sSQL, CurrentDatabase.TreeNodeType.GetHashCode(), CurrentDatabase.ParentID, CurrentDatabase.NodeOrder);
                // The statement from LastInsertID is appended so the same command returns the new
                // row id, which the reader reads from its first column.
                _sSQL += _Database.LastInsertID("");

                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = _sSQL;
                Cmd.Connection = _Database.GetConnection();
                Cmd.Transaction = Trans;
                IDbDataParameter NameParameter = Cmd.CreateParameter();
                NameParameter.ParameterName = "@node_name";
                NameParameter.Value = CurrentDatabase.NodeName;
                Cmd.Parameters.Add(NameParameter);

                try
                {
                    Reader = Cmd.ExecuteReader();
                    if (Reader.Read())
                    {
                        NewNodeID = Convert.ToInt32(Reader[0].ToString());
                    }

                    // The reader is closed before the icon is saved with another command, and
                    // closed again in finally in case an exception came first.
                    Reader.Close();
                    if (((NewNodeID != null)) && (CurrentDatabase.DatabaseIcon != null))
                    {
                        SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(NewNodeID), Trans);
                    }
                    Log.Instance.LogMsg("database node saved to DB " + _Database.DbType.ToString() + " new id= " + NewNodeID + " info " + _Database.ToString(), Log.Level.Verbose);

                    return NewNodeID;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (Reader != null)
                        Reader.Close();
                }
            }
            else
            {
                _Database.OpenConnection();
                // Clearing m_guid before Set appears to make the facade treat the object as new.
                // Get then looks the object back up by class name, and only when exactly one
                // object comes back is its NodeID taken as the new id; otherwise null is returned.
                CurrentDatabase.m_guid = Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    List<object> objects = PersistenceFacade.GetInstance.Get(CurrentDatabase, DatabaseNode.className);
                    if (objects.Count == 1)
                    {
                        NewNodeID = Convert.ToInt32(((DatabaseNode)(objects[0])).NodeID);
                        if (((CurrentDatabase.DatabaseIcon != null)))
                            SaveNodeImage(CurrentDatabase.DatabaseIcon, Convert.ToInt32(NewNodeID), _Database.CurrentTransaction);
                    }

                    return NewNodeID;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Updates name and order, not parent, for the row with this NodeID, then always rewrites
        /// the node image. On SQLite both steps use Trans; elsewhere the image update uses
        /// _Database.CurrentTransaction.
        /// </summary>
        public bool UpdateDatabase(DatabaseNode CurrentDatabase, IDbTransaction Trans)
        {
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // As in the insert, order and id are formatted into the SQL text and only the name
                // is bound as a parameter; a null NodeID would leave the where clause without a
                // value.
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_order={0} where node_id={1};";
                _sSQL = string.Format(_sSQL, CurrentDatabase.NodeOrder, CurrentDatabase.NodeID);

                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = _sSQL;
                Cmd.Connection = _Database.GetConnection();
                Cmd.Transaction = Trans;
                IDbDataParameter NameParameter = Cmd.CreateParameter();
                NameParameter.ParameterName = "@node_name";
                NameParameter.Value = CurrentDatabase.NodeName;
                Cmd.Parameters.Add(NameParameter);

                try
                {
                    Cmd.ExecuteNonQuery();
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon, Convert.ToInt32(CurrentDatabase.NodeID), Trans);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
            else
            {
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon,
                                    Convert.ToInt32(CurrentDatabase.NodeID), _Database.CurrentTransaction);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Same as the two-argument UpdateDatabase, except that the node image is rewritten only
        /// when WithDetail is true, and the SQLite branch also writes a verbose log line.
        /// </summary>
        public bool UpdateDatabase(DatabaseNode CurrentDatabase, IDbTransaction Trans, bool WithDetail)
        {
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_order={0} where node_id={1};";
                _sSQL = string.Format(_sSQL, CurrentDatabase.NodeOrder, CurrentDatabase.NodeID);

                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = _sSQL;
                Cmd.Connection = _Database.GetConnection();
                Cmd.Transaction = Trans;
                IDbDataParameter NameParameter = Cmd.CreateParameter();
                NameParameter.ParameterName = "@node_name";
                NameParameter.Value = CurrentDatabase.NodeName;
                Cmd.Parameters.Add(NameParameter);

                try
                {
                    Cmd.ExecuteNonQuery();
                    if (WithDetail)
                        UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon, Convert.ToInt32(CurrentDatabase.NodeID), Trans);

                    Log.Instance.LogMsg("database node updated to DB " + _Database.DbType.ToString() + " info " + _Database.ToString(), Log.Level.Verbose);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentDatabase);

                    if (WithDetail)
                        UpdateNodeImage(ImageBusinessLogic.ImageTypes.NodeImage, CurrentDatabase.DatabaseIcon, Convert.ToInt32(CurrentDatabase.NodeID), _Database.CurrentTransaction);

                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion DATABASE CRUD

        #region TREENODE CRUD

        /// <summary>
        /// Inserts a tree node, saves its icons and navigation image, and puts a clone carrying the
        /// new id into the node cache. Returns the new id, or null when none was read.
        /// </summary>
        public int? SaveTreeNodeNode(TreeNode CurrentTreeNode, IDbTransaction Trans)
        {
            IDataReader Reader = null;
            int? NewNodeID = null;

            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Column order differs from the database node insert (parent before key), and the
                // format arguments follow that order; keep the two lists in step when editing
                // either.
                _sSQL = "insert into tbl_mast_nodes (node_name, node_parentid, node_key, node_order) values (@node_name,{0},{1},{2});";
                _sSQL = string.Format(_sSQL, CurrentTreeNode.ParentID, CurrentTreeNode.TreeNodeType.GetHashCode(), CurrentTreeNode.NodeOrder);
                _sSQL += _Database.LastInsertID("");

                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = _sSQL;
                Cmd.Connection = _Database.GetConnection();
                Cmd.Transaction = Trans;
                IDbDataParameter NameParameter = Cmd.CreateParameter();
                NameParameter.ParameterName = "@node_name";
                NameParameter.Value = CurrentTreeNode.NodeName;
                Cmd.Parameters.Add(NameParameter);

                try
                {
                    Reader = Cmd.ExecuteReader();
                    if (Reader.Read())
                    {
                        NewNodeID = Convert.ToInt32(Reader[0].ToString());
                    }
                    Reader.Close();
                    if ((NewNodeID != null))
                    {
                        // Icons and navigation image are saved only after an id exists, because
                        // they are stored against that id.
                        if ((CurrentTreeNode.NodeIcons.Count > 0))
                            SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(NewNodeID), Trans);

                        if ((CurrentTreeNode.NavigationImage != null))
                            SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(NewNodeID), Trans);

                        // A clone, not the caller's object, is given the new id. Any cached entry
                        // under that id is removed first so AddTreeNode receives the fresh copy.
                        TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                        NewTreeNode.NodeID = NewNodeID;

                        if (_TreeNodeList.ContainsKey(NewNodeID))
                            _TreeNodeList.Remove(NewNodeID);

                        this.AddTreeNode(NewTreeNode);
                    }

                    Log.Instance.LogMsg("tree node saved to DB " + _Database.DbType.ToString() + " new id= " + NewNodeID + " info " + CurrentTreeNode.ToString(), Log.Level.Verbose);
                    return NewNodeID;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (Reader != null)
                        Reader.Close();
                }
            }
            else
            {
                _Database.OpenConnection();
                // NodeID is cleared before Set. Both arms of the Guid test leave m_guid equal to
                // CurrentTreeNode.Guid, so an imported Guid is kept on the stored node.
                CurrentTreeNode.NodeID = null;

                if (CurrentTreeNode.Guid != Guid.Empty)
                    CurrentTreeNode.m_guid = CurrentTreeNode.Guid;
                else
                    CurrentTreeNode.m_guid = Guid.Empty;

                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                    List<object> objects = PersistenceFacade.GetInstance.Get(CurrentTreeNode, TreeNode.className);
                    // Only when Get returns exactly one object is its NodeID used; with zero or
                    // several results no images are saved and null is returned.
                    if (objects.Count == 1)
                    {
                        NewNodeID = Convert.ToInt32(((TreeNode)(objects[0])).NodeID);
                        if (NewNodeID != null)
                        {
                            if (CurrentTreeNode.NodeIcons.Count > 0)
                                SaveNodeImages(CurrentTreeNode.NodeIcons, Convert.ToInt32(NewNodeID), _Database.CurrentTransaction);

                            if ((CurrentTreeNode.NavigationImage != null))
                                SaveNodeImage(CurrentTreeNode.NavigationImage, Convert.ToInt32(NewNodeID), _Database.CurrentTransaction);
                        }
                    }

                    // As in the SQLite branch, the clone is cached only when an id was read.
                    TreeNode NewTreeNode = CurrentTreeNode.Clone() as TreeNode;
                    NewTreeNode.NodeID = NewNodeID;

                    if (NewNodeID != null)
                    {
                        if (_TreeNodeList.ContainsKey(NewNodeID))
                            _TreeNodeList.Remove(NewNodeID);

                        this.AddTreeNode(NewTreeNode);
                    }

                    return NewNodeID;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Rewrites name, parent and order for the row with this NodeID, then both image kinds, and
        /// then updates the cached copy through ModifyTreeNode. The cache changes only after the
        /// SQL update and image writes have not thrown.
        /// </summary>
        public bool UpdateTreeNode(TreeNode CurrentTreeNode, IDbTransaction Trans)
        {
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Parent, order and id are formatted into the SQL text and only the name is a
                // parameter, so ParentID and NodeID must be set before the call.
                _sSQL = "update tbl_mast_nodes set node_name=@node_name, node_parentid={0}, node_order={1} where node_id={2};";
                _sSQL = string.Format(_sSQL, CurrentTreeNode.ParentID, CurrentTreeNode.NodeOrder, CurrentTreeNode.NodeID);

                IDbCommand Cmd = _Database.GetCommand();
                Cmd.CommandText = _sSQL;
                Cmd.Connection = _Database.GetConnection();
                Cmd.Transaction = Trans;
                IDbDataParameter NameParameter = Cmd.CreateParameter();
                NameParameter.ParameterName = "@node_name";
                NameParameter.Value = CurrentTreeNode.NodeName;
                Cmd.Parameters.Add(NameParameter);

                try
                {
                    Cmd.ExecuteNonQuery();
                    UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), Trans);

                    //modification of tree node
                    this.ModifyTreeNode(CurrentTreeNode);

                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // The non-SQLite branch opens the connection before Set and writes the images
                // under _Database.CurrentTransaction; Trans is not used there.
                _Database.OpenConnection();
                try
                {
                    PersistenceFacade.GetInstance.Set(CurrentTreeNode);
                    UpdateNodeImages(ImageBusinessLogic.ImageTypes.NodeImage, CurrentTreeNode.NodeIcons, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);
                    UpdateNodeImage(ImageBusinessLogic.ImageTypes.NavigationImage, CurrentTreeNode.NavigationImage, Convert.ToInt32(CurrentTreeNode.NodeID), _Database.CurrentTransaction);

                    // Same cache update as the SQLite branch, run only after the facade save and
                    // both image updates have not thrown.
                    this.ModifyTreeNode(CurrentTreeNode);
                    return true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion TREENODE CRUD

        #endregion Class Methods

    }
}
