/*
 * Restores a backed-up node tree and its measurements into the current database inside one
 * transaction. RestoreDatabase is the entry point: it opens the transaction, optionally deletes
 * the existing tree or prunes nodes absent from the backup, and calls RestoreEntireNode, which
 * walks the tree recursively. While it walks, it fills Hashtables that map each old ID to its new
 * ID (as strings) for nodes, icons and navigation pictures. Measurements and survey references are
 * restored afterwards and read those maps to point at the new node IDs, so the tree must be
 * restored before them. Existence checks use raw SQL on SQLite and PersistenceFacade lookups
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data.OleDb;
using System.Data;
using UltraWave_Suite.Database;
using System.Windows.Forms;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Operator;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;

namespace UltraWave_Suite.Node
{
    public partial class NodeDataAccess : DataAccess
    {
        /// <summary>
        /// This method will determine if the node to save does exist in the database or not.
        /// </summary>
        /// <param name="Node_ID">Node ID</param>
        /// <param name="Parent_ID">Parent Node ID</param>
        /// <returns>True if node exist, otherwise False.</returns>
        private bool IsNodeExists(int Node_ID, int Parent_ID)
        {
            // Reports whether a node with this ID sits under this parent. On SQLite a single SQL
            // row decides it. Other databases search three entity classes through
            // PersistenceFacade and stop at the first match. A node whose ID exists under a
            // different parent counts as absent, so restore code then saves it as a new node.
            bool Found = false;

            // SQLite is queried directly with a SQL string built in the instance field _sSQL,
            // which the other methods here also overwrite.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                IDataReader Reader = null;

                _sSQL = string.Format("select node_id from tbl_mast_nodes where node_id={0} and node_parentid={1};", Node_ID, Parent_ID);

                try
                {
                    Reader = ExecuteReader(_sSQL, true);

                    if (Reader.Read())
                    {
                        Found = true;
                    }

                    Reader.Close();

                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " node id = " + Node_ID.ToString() + " with parent id = " + Parent_ID.ToString() + " exists = " + Found.ToString(), Log.Level.Verbose);

                    return Found;
                }
                catch (Exception Excep)
                {
                    throw Excep;
                }
                finally
                {
                    if (Reader != null)
                    {
                        Reader.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // The lookup order is database node, then tree node, then measurement node;
                    // the later queries run only when the earlier ones return nothing.
                    if (PersistenceFacade.GetInstance.Get(new DatabaseNode { NodeID = Node_ID, ParentID = Parent_ID }, DatabaseNode.className).Count > 0)
                    {
                        Found = true;
                    }
                    else if (PersistenceFacade.GetInstance.Get(new TreeNode { NodeID = Node_ID, ParentID = Parent_ID }, TreeNode.className).Count > 0)
                    {
                        Found = true;
                    }
                    else if (PersistenceFacade.GetInstance.Get(new MeasurementNode { NodeID = Node_ID, ParentID = Parent_ID }, MeasurementNode.className).Count > 0)
                    {
                        Found = true;
                    }

                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " node id = " + Node_ID.ToString() + " with parent id = " + Parent_ID.ToString() + " exists = " + Found.ToString(), Log.Level.Verbose);

                    return Found;
                }
                catch (Exception Excep)
                {
                    throw Excep;
                }
            }
        }

        private bool IsNodeExists340(Guid guid, int? parentId, ref int? nodeId)
        {
            // Finds a node by Guid alone, ignoring parentId, across the same three entity classes
            // in the same order as IsNodeExists. When a match is found, the ref parameter receives
            // that node's NodeID; when nothing matches, nodeId keeps whatever value the caller
            // passed in.
            bool Found = false;

            try
            {
                List<object> nodes;
                
                nodes = PersistenceFacade.GetInstance.Get(new DatabaseNode { Guid = guid }, DatabaseNode.className);

                if (nodes.Count > 0)
                {
                    Found = true;
                    // Only the first entry of the result list is used, so if several nodes share
                    // the Guid, the ID comes from whichever one the facade returns first.
                    nodeId = ((DatabaseNode)nodes[0]).NodeID;
                }
                else
                {
                    nodes = PersistenceFacade.GetInstance.Get(new TreeNode { Guid = guid }, TreeNode.className);
                    if (nodes.Count > 0)
                    {
                        Found = true;
                        nodeId = ((TreeNode)nodes[0]).NodeID;
                    }
                    else
                    {
                        nodes = PersistenceFacade.GetInstance.Get(new MeasurementNode { Guid = guid }, MeasurementNode.className);
                        if (nodes.Count > 0)
                        {
                            Found = true;
                            nodeId = ((MeasurementNode)nodes[0]).NodeID;
                        }
                    }
                }

                Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " Guid = " + guid.ToString() + " exists = " + Found.ToString(), Log.Level.Verbose);

                return Found;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }

        public int? IsCategoryExists(int ParentID, string SoftID)
        {
            int? Result = null;
            IDataReader Reader = null;
            // Single quotes are doubled so the value fits inside the quoted SQL literal, e.g. A'1
            // becomes A''1. A null SoftID stays null, and string.Format renders it as an empty
            // string inside the quotes.
            string SafeSoftID = SoftID == null ? null : SoftID.Replace("'", "''");

            // Finds a category node by parent ID and sensor soft ID instead of by node ID. It
            // returns the first matching node_id, or null when no row matches.
            if (_Database.DbType == DAShared.DbTypes.SQLite)
            {
                _sSQL = string.Format("select a.node_id as category_id from tbl_mast_nodes a,tbl_mast_categorydetail b where a.node_id=b.node_id and a.node_parentid={0} and b.soft_id='{1}';", ParentID, SafeSoftID);
            }
            else
            {
                // Outside SQLite, only rows with active=true match, so inactive categories are
                // reported as absent.
                _sSQL = string.Format("select a.node_id as category_id from tbl_mast_nodes a,tbl_mast_categorydetail b where a.active=true and a.node_id=b.node_id and a.node_parentid={0} and b.soft_id='{1}';", ParentID, SafeSoftID);
            }

            try
            {
                Reader = ExecuteReader(_sSQL, true);

                if (Reader.Read())
                {
                    // The value is converted via its string form, so a non-numeric category_id
                    // would throw here and the exception would be rethrown.
                    Result = Convert.ToInt32(Reader["category_id"].ToString());
                }

                Reader.Close();

                if (Result.HasValue)
                {
                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " measurement node exists under parent id = " + ParentID.ToString() + " for sensor soft id = " + SoftID.ToString(), Log.Level.Verbose);
                }
                else
                {
                    Log.Instance.LogMsg("reading from DB " + _Database.DbType.ToString() + " measurement node not exists under parent id = " + ParentID.ToString() + " for sensor soft id = " + SoftID.ToString(), Log.Level.Verbose);
                }

                return Result;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        public bool RestoreDatabase(DatabaseNode CurDatabase, bool Overwrite, bool SaveAsNew, BackupRestore.MeasureList MeasureList, Base_Classes.Statistics Counter)
        {
            // Restores a whole database tree in one transaction and returns true after a commit.
            // With Overwrite, the existing tree for this node ID is deleted first. With SaveAsNew,
            // every node is inserted under a new ID. Otherwise, existing nodes are updated in
            // place and nodes missing from the backup are deleted. Counter collects the deleted
            // names and the counts of new categories and measurements.
            bool Result = false;
            IDbTransaction Trans = null;
            // NodeIDs maps an old node ID string to the new one, e.g. "12" -> "57". Hashtable.Add
            // throws on a repeated key, so a backup holding the same node ID twice aborts the
            // restore and rolls it back.
            Hashtable NodeIDs = new Hashtable();
            // ImageIDs maps old icon image IDs to the IDs used after restore; the database icon is
            // entered here first so tree icons that share its old ID reuse the new image.
            Hashtable ImageIDs = new Hashtable();
            Hashtable NavigationPictureIDs = new Hashtable();
            Hashtable AlarmIDs = new Hashtable();
            Hashtable OperatorIDs = new Hashtable();
            Hashtable SoftSensorIDs = new Hashtable();
            Hashtable GreaseIDs = new Hashtable();
            Hashtable GreaseGunIDs = new Hashtable();
            // Filled by RemoveDeletedNodes with the IDs and names of stored nodes that the backup
            // no longer contains.
            List<String> DeleteIds = new List<string>();
            List<String> DeleteNames = new List<string>();

            // Every later write that receives Trans joins this transaction, so a failure anywhere
            // before the commit undoes the deletes as well as the inserts.
            _Database.BeginTransaction();
            Trans = _Database.CurrentTransaction;

            try
            {
                // Overwrite removes the stored tree under the backup's database node ID before
                // anything is written back.
                if (Overwrite == true)
                {
                    DeleteNode(Convert.ToInt32(CurDatabase.NodeID), Trans);
                }

                if (CurDatabase.DatabaseIcon != null)
                {
                    bool ToSave = false;
                    SysConfigBusinessLogic SBL = new SysConfigBusinessLogic();
                    string DefaultDatabaseImageID = SBL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.DatabaseIconID);

                    // The database icon is stored again only if it differs from the default
                    // database icon setting, or if no default is configured. An icon equal to the
                    // default keeps its ID and is not entered in ImageIDs.
                    if (DefaultDatabaseImageID != string.Empty)
                    {
                        if (Convert.ToInt32(CurDatabase.DatabaseIcon.ImageID) != Convert.ToInt32(DefaultDatabaseImageID))
                        {
                            ToSave = true;
                        }
                    }
                    else
                    {
                        ToSave = true;
                    }

                    if (ToSave == true)
                    {
                        ImageBusinessLogic IBL = new ImageBusinessLogic();
                        int? NewImageID = IBL.SaveImage(CurDatabase.DatabaseIcon, Trans);

                        // The old-to-new icon ID pair is recorded before the icon's ImageID is
                        // overwritten, because afterwards the old ID is no longer available.
                        ImageIDs.Add(CurDatabase.DatabaseIcon.ImageID.ToString(), NewImageID.ToString());
                        CurDatabase.DatabaseIcon.ImageID = NewImageID;

                        IBL = null;
                        NewImageID = null;
                    }
                }

                // For an in-place restore, stored nodes that no longer exist in the backup are
                // collected across the whole tree and deleted before the tree is written. Their
                // names become a comma-separated list in Counter.DeletedNodeNames.
                if (!SaveAsNew)
                {
                    // De-select
                    RemoveDeletedNodes(CurDatabase, DeleteIds, DeleteNames);
                    for (int i = 0; i < DeleteIds.Count; i++)
                    {
                        DeleteNode(Convert.ToInt32(DeleteIds[i]), Trans);
                    }

                    // Update Counter
                    Counter.DeletedNodeNames = string.Join(",", DeleteNames.ToArray());
                }

                // Measurements are restored only after the node tree, because each measurement
                // finds its new category ID in NodeIDs, which RestoreEntireNode fills.
                if (RestoreEntireNode(SaveAsNew, CurDatabase, Trans, NodeIDs, ImageIDs, NavigationPictureIDs, AlarmIDs, OperatorIDs, GreaseIDs, GreaseGunIDs, Counter) == true)
                {
                    if (MeasureList != null)
                    {
                        // Overload resolution picks the RestoreMeasurements version that matches
                        // each list's element type; each version forwards every item to the
                        // single-measurement version.
                        RestoreMeasurements(SaveAsNew, MeasureList.RPMMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        RestoreMeasurements(SaveAsNew, MeasureList.TempretureMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        RestoreMeasurements(SaveAsNew, MeasureList.HumidityMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        RestoreMeasurements(SaveAsNew, MeasureList.MassFlowMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.UltrasoundBasicMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        RestoreMeasurements(SaveAsNew, MeasureList.AccelerometerStaticMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        RestoreMeasurements(SaveAsNew, MeasureList.AcousticBasicMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);

                        RestoreMeasurements(SaveAsNew, MeasureList.UltrasoundExtendedMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        RestoreMeasurements(SaveAsNew, MeasureList.AccelerometerDynamicMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        RestoreMeasurements(SaveAsNew, MeasureList.AcousticExtendedMeasurements, NodeIDs, SoftSensorIDs, GreaseIDs, GreaseGunIDs, Counter);
                    }

                    // Survey roots and survey list items are repointed through NodeIDs, e.g. a
                    // RootID of 12 with "12" -> "57" in the map becomes 57. IDs that are not in
                    // the map are left unchanged.
                    for (int i = 0; i < CurDatabase.GARRALIA170Surveys.Count; i++)
                    {
                        if (NodeIDs.Contains(CurDatabase.GARRALIA170Surveys[i].RootID.ToString()))
                        {
                            CurDatabase.GARRALIA170Surveys[i].RootID = Convert.ToInt32(NodeIDs[CurDatabase.GARRALIA170Surveys[i].RootID.ToString()]);
                        }

                        for (int j = 0; j < CurDatabase.GARRALIA170Surveys[i].SurveyListItems.Count; j++)
                        {
                            if (NodeIDs.Contains(CurDatabase.GARRALIA170Surveys[i].SurveyListItems[j].TreeNodeID.ToString()))
                            {
                                CurDatabase.GARRALIA170Surveys[i].SurveyListItems[j].TreeNodeID = Convert.ToInt32(NodeIDs[CurDatabase.GARRALIA170Surveys[i].SurveyListItems[j].TreeNodeID.ToString()]);
                            }
                        }
                    }

                    for (int i = 0; i < CurDatabase.GARRALIA270Surveys.Count; i++)
                    {
                        if (NodeIDs.Contains(CurDatabase.GARRALIA270Surveys[i].RootID.ToString()))
                        {
                            CurDatabase.GARRALIA270Surveys[i].RootID = Convert.ToInt32(NodeIDs[CurDatabase.GARRALIA270Surveys[i].RootID.ToString()]);
                        }

                        for (int j = 0; j < CurDatabase.GARRALIA270Surveys[i].SurveyListItems.Count; j++)
                        {
                            if (NodeIDs.Contains(CurDatabase.GARRALIA270Surveys[i].SurveyListItems[j].TreeNodeID.ToString()))
                            {
                                CurDatabase.GARRALIA270Surveys[i].SurveyListItems[j].TreeNodeID = Convert.ToInt32(NodeIDs[CurDatabase.GARRALIA270Surveys[i].SurveyListItems[j].TreeNodeID.ToString()]);
                            }
                        }
                    }

                    Result = true;
                }

                // The transaction is committed only when the tree restore reported success.
                // Otherwise it is rolled back, and the persistence, grease and grease gun caches
                // are refreshed so they do not keep objects from the undone writes.
                if (Result == true)
                {
                    _Database.CommitTransaction();
                }
                else
                {
                    _Database.RollBackTransaction();

                    PersistenceFacade.GetInstance.ClearCache();

                    GreaseBusinessLogic.RefreshGreaseListCache();
                    UltraWave_Suite.GreaseGun.GreaseGunBusinessLogic.RefreshGreaseGunListCache();
                }

                return Result;
            }
            catch (Exception Excep)
            {
                // On any exception the transaction is rolled back and the persistence cache is
                // cleared before the exception is rethrown to the caller.
                _Database.RollBackTransaction();

                PersistenceFacade.GetInstance.ClearCache();

                throw Excep;
            }
            finally
            {
                // The transaction object is always disposed. The connection stays open when
                // transaction scope is enabled, so an enclosing scope can keep using it.
                if (Trans != null)
                {
                    Trans.Dispose();
                }

                if (!_Database.TransactionScopeEnabled)
                {
                    _Database.CloseConnection();
                }
            }
        }

        public bool RestoreEntireNode(bool SaveAsNew, NodeBase CurrentNode, IDbTransaction Trans, Hashtable NodeIDs, Hashtable ImageIDs, Hashtable NavigationPictureIDs, Hashtable AlarmIDs, Hashtable OperatorIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Base_Classes.Statistics Counter)
        {
            // Recursively restores one node and everything below it. It returns true, or throws. A
            // database node restores its operators and then its tree-node children. A tree node
            // remaps its icons, saves or updates itself, then restores tree-node children
            // recursively and category children directly. Node types other than Database and
            // TreeNode fall through the switch without any writes.
            int? NewNodeID = null;

            try
            {
                switch (CurrentNode.TreeNodeType)
                {
                    case NodeBusinessLogic.TreeNodeTypes.Database:

                        DatabaseNode DB = CurrentNode as DatabaseNode;
                        int OldNodeID = Convert.ToInt32(DB.NodeID);

                        // A database saved as new becomes the default database setting; the
                        // defaults are reloaded so later reads within this run see the new ID.
                        if (SaveAsNew == true)
                        {
                            NewNodeID = this.SaveDatabaseNode(DB, Trans);

                            SysConfigBusinessLogic SBL = new SysConfigBusinessLogic();
                            SysConfig SCF = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.DatabaseID, NewNodeID.ToString());
                            
                            SBL.UpdateSystemSetting(SCF, Trans);
                            SBL.ReloadDefaultSettings();
                        }
                        else
                        {
                            // The stored database is updated in place and keeps its ID only when a
                            // node with the same ID and parent already exists.
                            if (this.IsNodeExists(Convert.ToInt32(DB.NodeID), Convert.ToInt32(DB.ParentID)) == true)
                            {
                                UpdateDatabase(DB, Trans);
                                NewNodeID = DB.NodeID;
                            }
                            else
                            {
                                NewNodeID = this.SaveDatabaseNode(DB, Trans);

                                SysConfigBusinessLogic SBL = new SysConfigBusinessLogic();
                                SysConfig SCF = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings, SysConfigBusinessLogic.DefaultSettings.DatabaseID, NewNodeID.ToString());
                                
                                SBL.UpdateSystemSetting(SCF, Trans);
                                SBL.ReloadDefaultSettings();

                                // Once the database itself had to be inserted, SaveAsNew is
                                // switched on for every descendant restored from here, because
                                // their old parent no longer matches any stored row.
                                SaveAsNew = true;
                            }
                        }

                        // The key is the ID read before saving, because SaveDatabaseNode may give
                        // the node a new NodeID.
                        NodeIDs.Add(OldNodeID.ToString(), NewNodeID.ToString());
                        
                        OperatorBusinessLogic OperatorBL = new OperatorBusinessLogic();
                        // Operators are restored under the new database ID, and OperatorIDs
                        // records their old-to-new mapping.
                        OperatorBL.RestoreOperators(Convert.ToInt32(NewNodeID), DB.Operators, OperatorIDs, Trans, Counter);
                        OperatorBL = null;

                        for (int j = 0; j < DB.ChildNodes.Count; j++)
                        {
                            // Every child of a database node is cast to TreeNode and re-parented
                            // to the new database ID before it is restored.
                            TreeNode SubTreeNode = DB.ChildNodes[j] as TreeNode;
                            SubTreeNode.ParentID = NewNodeID;

                            // Inserted children are placed at the end of the parent's order via
                            // GetNextOrderNumber. Children that already exist under that parent
                            // keep the NodeOrder stored in the backup.
                            if (SaveAsNew == true)
                            {
                                SubTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(NewNodeID));
                            }
                            else
                            {
                                if (this.IsNodeExists(Convert.ToInt32(SubTreeNode.NodeID), Convert.ToInt32(SubTreeNode.ParentID)) == false)
                                {
                                    SubTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(NewNodeID));
                                }
                            }
                            
                            RestoreEntireNode(SaveAsNew, SubTreeNode, Trans, NodeIDs, ImageIDs, NavigationPictureIDs, AlarmIDs, OperatorIDs, GreaseIDs, GreaseGunIDs, Counter);
                        }

                        break;

                    case NodeBusinessLogic.TreeNodeTypes.TreeNode:

                        TreeNode NormalNode = CurrentNode as TreeNode;
                        ImageBusinessLogic IBL = new ImageBusinessLogic();

                        for (int i = 0; i < NormalNode.NodeIcons.Count; i++)
                        {
                            // An icon whose old ID is already mapped reuses the mapped ID, so an
                            // image shared by several nodes is written at most once per restore.
                            if (ImageIDs.Contains(NormalNode.NodeIcons[i].ImageID.ToString()) == true)
                            {
                                NormalNode.NodeIcons[i].ImageID = Convert.ToInt32(ImageIDs[NormalNode.NodeIcons[i].ImageID.ToString()]);
                            }
                            else
                            {
                                // If the database already holds an image with the same ID and
                                // image type, it is treated as the same image and mapped to
                                // itself. A missing image, or one of another type, is saved anew
                                // under a fresh ID.
                                SysImage DuplicateImage = IBL.RetrieveImage(Convert.ToInt32(NormalNode.NodeIcons[i].ImageID));

                                if (DuplicateImage != null)
                                {
                                    if ((DuplicateImage.ImageID == NormalNode.NodeIcons[i].ImageID) && (DuplicateImage.ImageType == NormalNode.NodeIcons[i].ImageType))
                                    {
                                        ImageIDs.Add(NormalNode.NodeIcons[i].ImageID.ToString(), NormalNode.NodeIcons[i].ImageID.ToString());
                                    }
                                    else
                                    {
                                        int? NewImageID = IBL.SaveImage(NormalNode.NodeIcons[i], Trans);
                                        ImageIDs.Add(NormalNode.NodeIcons[i].ImageID.ToString(), NewImageID.ToString());
                                        NormalNode.NodeIcons[i].ImageID = NewImageID;
                                    }
                                }
                                else
                                {
                                    int? NewImageID = IBL.SaveImage(NormalNode.NodeIcons[i], Trans);
                                    ImageIDs.Add(NormalNode.NodeIcons[i].ImageID.ToString(), NewImageID.ToString());
                                    NormalNode.NodeIcons[i].ImageID = NewImageID;
                                }
                            }
                        }

                        // The navigation picture follows the same reuse rules as the icons but
                        // uses its own map, NavigationPictureIDs, so an icon and a navigation
                        // picture with the same old ID never share a mapping.
                        if (NormalNode.NavigationImage != null)
                        {
                            if (NavigationPictureIDs.Contains(NormalNode.NavigationImage.ImageID.ToString()) == true)
                            {
                                NormalNode.NavigationImage.ImageID = Convert.ToInt32(NavigationPictureIDs[NormalNode.NavigationImage.ImageID.ToString()]);
                            }
                            else
                            {
                                SysImage DuplicateImage = IBL.RetrieveImage(Convert.ToInt32(NormalNode.NavigationImage.ImageID));

                                if (DuplicateImage != null)
                                {
                                    if ((DuplicateImage.ImageID == NormalNode.NavigationImage.ImageID) && (DuplicateImage.ImageType == NormalNode.NavigationImage.ImageType))
                                    {
                                        NavigationPictureIDs.Add(NormalNode.NavigationImage.ImageID.ToString(), NormalNode.NavigationImage.ImageID.ToString());
                                    }
                                    else
                                    {
                                        int? NewImageID = IBL.SaveImage(NormalNode.NavigationImage, Trans);
                                        NavigationPictureIDs.Add(NormalNode.NavigationImage.ImageID.ToString(), NewImageID.ToString());
                                        NormalNode.NavigationImage.ImageID = NewImageID;
                                    }
                                }
                                else
                                {
                                    int? NewImageID = IBL.SaveImage(NormalNode.NavigationImage, Trans);
                                    NavigationPictureIDs.Add(NormalNode.NavigationImage.ImageID.ToString(), NewImageID.ToString());
                                    NormalNode.NavigationImage.ImageID = NewImageID;
                                }
                            }
                        }

                        // The original ID is kept because saving a new node replaces
                        // NormalNode.NodeID.
                        int NodesOriginalID = Convert.ToInt32(NormalNode.NodeID);

                        if (SaveAsNew == true)
                        {
                            NewNodeID = this.SaveTreeNodeNode(NormalNode, Trans);
                        }
                        else
                        {
                            // In-place mode updates the tree node only if it exists under its new
                            // parent. Otherwise it is inserted like a new node.
                            if (this.IsNodeExists(Convert.ToInt32(NormalNode.NodeID), Convert.ToInt32(NormalNode.ParentID)) == true)
                            {
                                UpdateTreeNode(NormalNode, Trans);
                                NewNodeID = NormalNode.NodeID;
                            }
                            else
                            {
                                NewNodeID = this.SaveTreeNodeNode(NormalNode, Trans);
                            }
                        }

                        NodeIDs.Add(NodesOriginalID.ToString(), NewNodeID.ToString());

                        for (int j = 0; j < NormalNode.ChildNodes.Count; j++)
                        {
                            // Child tree nodes recurse with the same maps. Category children are
                            // saved here and are not recursed into. Children of any other type are
                            // skipped.
                            if (NormalNode.ChildNodes[j].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                            {
                                TreeNode SubTreeNode = NormalNode.ChildNodes[j] as TreeNode;
                                SubTreeNode.ParentID = NewNodeID;

                                if (SaveAsNew == true)
                                {
                                    SubTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(NewNodeID));
                                }
                                else
                                {
                                    if (this.IsNodeExists(Convert.ToInt32(SubTreeNode.NodeID), Convert.ToInt32(SubTreeNode.ParentID)) == false)
                                    {
                                        SubTreeNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(NewNodeID));
                                    }
                                }

                                RestoreEntireNode(SaveAsNew, SubTreeNode, Trans, NodeIDs, ImageIDs, NavigationPictureIDs, AlarmIDs, OperatorIDs, GreaseIDs, GreaseGunIDs, Counter);
                            }
                            else if (NormalNode.ChildNodes[j].TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                            {
                                int? NewCategoryID = null;
                                // Category children are handled as MeasurementNode objects and
                                // re-parented to the new tree node ID.
                                MeasurementNode SubNode = NormalNode.ChildNodes[j] as MeasurementNode;
                                SubNode.ParentID = NewNodeID;

                                int OriginalNodeID = Convert.ToInt32(SubNode.NodeID);

                                if (SaveAsNew == true)
                                {
                                    SubNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(NewNodeID));
                                }
                                else
                                {
                                    // Categories are matched by parent ID and sensor SoftID, not
                                    // by node ID, so a category re-created in the database with
                                    // another ID still matches its backup counterpart.
                                    if (IsCategoryExists(Convert.ToInt32(SubNode.ParentID), SubNode.CategoryDetail.CategorySensor.SoftID) == null)
                                    {
                                        SubNode.NodeOrder = GetNextOrderNumber(Convert.ToInt32(NewNodeID));
                                    }
                                }

                                if (SaveAsNew == true)
                                {
                                    NewCategoryID = this.SaveCategoryNode(SubNode, Trans);
                                    Counter.NewCategories += 1;
                                }
                                else
                                {
                                    int? ExistingNodeID = IsCategoryExists(Convert.ToInt32(SubNode.ParentID), SubNode.CategoryDetail.CategorySensor.SoftID);

                                    if (ExistingNodeID != null)
                                    {
                                        // The matched category takes the stored node ID before
                                        // updating, so the update targets the existing row and
                                        // measurements are later mapped to that ID.
                                        SubNode.NodeID = ExistingNodeID;
                                        UpdateCategory(SubNode, Trans);
                                        NewCategoryID= SubNode.NodeID;
                                    }
                                    else
                                    {
                                        NewCategoryID = this.SaveCategoryNode(SubNode, Trans);
                                        Counter.NewCategories += 1;
                                    }
                                }

                                // This mapping is what RestoreMeasurements uses to move each
                                // measurement onto its restored category.
                                NodeIDs.Add(OriginalNodeID.ToString(), NewCategoryID.ToString());
                            }
                        }

                        break;
                }

                // Every path that does not throw returns true, so a false result never comes from
                // this method.
                return true;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }

        private void RemoveDeletedNodes(NodeBase CurrentNode, List<string> DeleteIds, List<string> DeleteNames)
        {
            // Depth-first, collects stored nodes whose parent is a node in the backup tree but
            // which are not among that node's children in the backup. A backup node with no
            // children issues no query, so nothing stored beneath it is collected.
            List<string> IdList = new List<string>();
            IDataReader Reader = null;

            try
            {
                if (CurrentNode.ChildNodes.Count > 0)
                {
                    IdList.Clear();

                    for (int i = 0; i < CurrentNode.ChildNodes.Count; i++)
                    {
                        IdList.Add(CurrentNode.ChildNodes[i].NodeID.ToString());
                    }

                    if (_Database.DbType == DAShared.DbTypes.SQLite)
                    {
                        // For example, a node 2 whose backup children are 4 and 7 produces
                        // "node_parentid=2 and node_id not in (4,7)", which returns any other
                        // stored children of node 2.
                        _sSQL = string.Format("select node_id,node_name from tbl_mast_nodes where node_parentid={0} and node_id not in ({1});", CurrentNode.NodeID, string.Join(",", IdList.ToArray()));
                    }
                    else
                    {
                        _sSQL = string.Format("select node_id,node_name from tbl_mast_nodes where active=true and node_parentid={0} and node_id not in ({1});", CurrentNode.NodeID, string.Join(",", IdList.ToArray()));
                    }

                    // Rows are only read here; the caller deletes the collected IDs inside its
                    // transaction.
                    Reader = ExecuteReader(_sSQL);

                    while (Reader.Read())
                    {
                        DeleteIds.Add(Reader["node_id"].ToString());
                        DeleteNames.Add(Reader["node_name"].ToString());
                    }

                    Reader.Close();

                    // Recursion runs after the reader is closed, so each nested call can open its
                    // own reader.
                    for (int i = 0; i < CurrentNode.ChildNodes.Count; i++)
                    {
                        RemoveDeletedNodes(CurrentNode.ChildNodes[i], DeleteIds, DeleteNames);
                    }
                }
            }
            catch (Exception Excep)
            {
                // Any failure is rethrown as a GARRALIAException carrying only the original
                // message.
                throw new GARRALIAException(Excep.Message, "NodeDataAccess", "RemoveDeletedNodes(NodeBase CurrentNode, IDbTransaction Trans, Base_Classes.Statistics Counter)");
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
        }

        private bool RestoreMeasurements(bool SaveAsNew, Measurement.MeasurementBase CureMeasurement, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Base_Classes.Statistics Counter)
        {
            // Restores one measurement under its new category. NodeIDs is looked up with the old
            // category ID. A missing key yields null, which Convert.ToInt32 turns into 0. The new
            // ID is written back to the measurement, and to the attached wave file for extended
            // measurements, before anything is saved.
            int? NewCategoryID = null;
            int? ID = null;
            bool SaveAsNewCategoryID = true;

            try
            {
                // Take the new Category ID
                NewCategoryID = Convert.ToInt32(NodeIDs[CureMeasurement.CategoryID.ToString()]);
                
                // The business logic object is bound to the new category ID, taken from NodeIDs
                // just before this line.
                Measurement.MeasurementBusinessLogic MeasurementBL = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(NewCategoryID));
                CureMeasurement.CategoryID = NewCategoryID;

                if (CureMeasurement is Measurement.ExtendedMeasurement)
                {
                    Measurement.ExtendedMeasurement ExMeasurement = CureMeasurement as Measurement.ExtendedMeasurement;

                    if (ExMeasurement.AttachedWaveFile != null)
                    {
                        ExMeasurement.AttachedWaveFile.CategoryID = NewCategoryID;
                    }
                }

                // Update associated Grease ID
                if (CureMeasurement is Measurement.BasicMeasurement)
                {
                    // Grease and grease gun references are swapped for the objects whose IDs are
                    // mapped from the old IDs in GreaseIDs and GreaseGunIDs. As with categories,
                    // an unmapped ID is looked up as 0.
                    Measurement.BasicMeasurement BsMeasurement = CureMeasurement as Measurement.BasicMeasurement;

                    if (BsMeasurement.Grease != null)
                    {
                        if (BsMeasurement.Grease.GreaseID != null)
                        {
                            Grease.Grease CurrentGrease = GreaseBusinessLogic.FindGrease(Convert.ToInt32(GreaseIDs[BsMeasurement.Grease.GreaseID.Value.ToString()]));
                            BsMeasurement.Grease = CurrentGrease;
                        }
                    }

                    if (BsMeasurement.GreaseGun != null)
                    {
                        if (BsMeasurement.GreaseGun.GreaseGunID != null)
                        {
                            GreaseGun.GreaseGun CurrentGreaseGun = GreaseGunBusinessLogic.FindGreaseGun(Convert.ToInt32(GreaseGunIDs[BsMeasurement.GreaseGun.GreaseGunID.Value.ToString()]));
                            BsMeasurement.GreaseGun = CurrentGreaseGun;
                        }
                    }
                }

                // SaveAsNew inserts the measurement as a new record. Otherwise it goes through the
                // restore path, and the ID that is returned is compared with the measurement's
                // current ID.
                if (SaveAsNew == true)
                {
                    ID = MeasurementBL.SaveMeasurementAndRetrieveLastID(CureMeasurement, true, SaveAsNewCategoryID);
                }
                else
                {
                    ID = MeasurementBL.RestoreMeasurementAndRetrieveLastID(CureMeasurement);
                }
                MeasurementBL = null;

                // A returned ID that differs from the measurement's own ID counts as one new
                // measurement in Counter.
                if (ID != CureMeasurement.MeasurementID)
                {
                    Counter.NewMeasurements += 1;
                }

                return true;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }

        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.RPMMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Base_Classes.Statistics Counter)
        {
            // Restores each RPM measurement in list order. The first exception stops the loop and
            // propagates, so the caller rolls back the whole restore.
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }

                return true;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }

        }

        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.MFLMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Base_Classes.Statistics Counter)
        {
            // Restores each MFL measurement in list order through the single-measurement overload;
            // any exception propagates to the caller.
            try
            {
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }

                return true;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }

        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.BasicMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Base_Classes.Statistics Counter)
        {
            try
            {
                // Restores each basic measurement in list order through the single-measurement
                // overload; any exception propagates to the caller.
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }

                return true;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }

        private bool RestoreMeasurements(bool SaveAsNew, List<Measurement.AcceleroStaticMeasurement> Measurements, Hashtable NodeIDs, Hashtable MesRefIDs, Hashtable GreaseIDs, Hashtable GreaseGunIDs, Base_Classes.Statistics Counter)
        {
            try
            {
                // Restores each static accelerometer measurement in list order through the
                // single-measurement overload; any exception propagates to the caller.
                for (int i = 0; i < Measurements.Count; i++)
                {
                    RestoreMeasurements(SaveAsNew, Measurements[i], NodeIDs, MesRefIDs, GreaseIDs, GreaseGunIDs, Counter);
                }

                return true;
            }
            catch (Exception Excep)
            {
                throw Excep;
            }
        }
    }
}
