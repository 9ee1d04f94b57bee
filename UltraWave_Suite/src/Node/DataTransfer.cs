using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.Event;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Operator;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Singelton class used to handle scenarios required to transfer nodes (either cut & paste or copy & paste)
    /// </summary>
    public sealed class DataTransfer : DataAccess
    {
        /// <summary>
        /// The single shared instance holds the cached branch and the id maps between
        /// PrepareDataForPaste and Paste. A later prepare replaces whatever an earlier one cached.
        /// </summary>
        private static DataTransfer thisObject;

        public static DataTransfer Instance
        {
            get
            {
                if (thisObject == null)
                {
                    thisObject = new DataTransfer();
                }
                return thisObject;
            }
        }

        #region  class variables
        /// <summary>
        /// Stays -1 until a branch is prepared. Paste deletes this node from the source schema
        /// after a cross-schema cut.
        /// </summary>
        private int sourceNodeId = -1;
        private NodeBase nodeforPaste;
        private List<MeasurementBase> measurList = new List<MeasurementBase>();
        private List<Object> navPoints = new List<Object>();
        private List<GraphCursor> graphCursors = new List<GraphCursor>();
        private List<PeakComment> peakComments = new List<PeakComment>();
        private List<UltraWave_Suite.Operator.Operator> operators = new List<UltraWave_Suite.Operator.Operator>();

        /// <summary>
        /// Set by PrepareDataForPaste and read by IsValidPaste. With depthOfBranch, it decides
        /// which level limit applies.
        /// </summary>
        NodeBusinessLogic.TreeNodeTypes typeOfLastNode = NodeBusinessLogic.TreeNodeTypes.TreeNode;
        NodeBusinessLogic.CopyTypes typeOfCopy = NodeBusinessLogic.CopyTypes.None;
        private int depthOfBranch;

        NodeBusinessLogic nodeManager = new NodeBusinessLogic();
        SystemImage.ImageBusinessLogic iconManager = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NodeImage);
        SystemImage.ImageBusinessLogic navImageManager = new ImageBusinessLogic(ImageBusinessLogic.ImageTypes.NavigationImage);
        EventBusinessLogic eventManager = new EventBusinessLogic();
        OperatorBusinessLogic operatorManager = new OperatorBusinessLogic();
        DomainGraphBusinessLogic domainGraphManager = new DomainGraphBusinessLogic();

        /// <summary>
        /// Schema that was active when the branch was prepared. Paste compares it to the current
        /// schema to choose between moving the node in place and transferring then deleting.
        /// </summary>
        private string schemaName = string.Empty;

        /// <summary>
        /// Level limits for IsValidPaste. A tree-node branch fails when target level plus depth is
        /// 1 or more. A category branch fails above 2, so level 1 with depth 1 gives 2 and passes,
        /// while level 2 with depth 1 gives 3 and fails.
        /// </summary>
        private int lastTreeNodeLevel = 1;
        private int lastMeasureNodeLevel = 2;
        /// <summary>
        /// -1 means reset by PrepareDataForPaste, 0 a depth limit, 1 a target type or name clash, 2
        /// nothing prepared. IsValidPaste never sets it back to -1, so a valid paste leaves the
        /// earlier value.
        /// </summary>
        private int errroCode = -1;

        /// <summary>
        /// Taken from rootId in Paste and passed only when saving operators that are new to the
        /// target.
        /// </summary>
        private int destinationDbId = -1;

        #region id mapping dictionaries
        //cache ids
        Dictionary<int, int> nodeIds = new Dictionary<int, int>();
        /// <summary>
        /// Each map goes from a source id to the id assigned at the target. Dictionary.Add throws
        /// on a repeated key, so the maps must be cleared before every paste.
        /// </summary>
        Dictionary<int, int> iconIds = new Dictionary<int, int>();
        Dictionary<int, int> navImageIds = new Dictionary<int, int>();
        /// <summary>
        /// Keys are source category node ids, not measurement ids. SaveMeasurements and
        /// SaveGraphCursors index it by the source category id.
        /// </summary>
        Dictionary<int, int> measurIds = new Dictionary<int, int>();
        Dictionary<int, int> refMeasurIds = new Dictionary<int, int>();
        /// <summary>
        /// Key is "sourceCategoryId-sourceMeasurementId", so category 12 with measurement 345
        /// becomes "12-345". SaveGraphCursors builds the same string, so both formats must stay in
        /// step.
        /// </summary>
        Dictionary<string, int> measurDataIds = new Dictionary<string, int>();
        /// <summary>
        /// Filled while measurements are saved and read by SavePeakComments. Comments only follow
        /// wave files that were saved again.
        /// </summary>
        Dictionary<int, int> waveFileIds = new Dictionary<int, int>();

        /// <summary>
        /// Keys are source category node ids and values are the new ones. They stay valid after
        /// Paste until the next prepare, paste or Clean.
        /// </summary>
        public Dictionary<int, int> MeasurementIds
        {
            get { return measurIds; }
        }
        #endregion
        #endregion
        #region public functions
        /// <summary>
        /// Prepare data for pasting. Retrieves whole branch, measurements, graph cursors to the local cache
        /// </summary>
        /// <param name="nodeid">source node id</param>
        /// <param name="branchDepth">number of child levels</param>
        /// <param name="lastNodeType">type of the last level of the branch</param>
        /// <param name="copyType">copy  or cut</param>
        /// <param name="needCopyWithData">pass true to retrieve measurements and graph cursors</param>
        public void PrepareDataForPaste(int nodeid, int branchDepth, NodeBusinessLogic.TreeNodeTypes lastNodeType,
                                            NodeBusinessLogic.CopyTypes copyType, bool needCopyWithData)
        {
            try
            {
                // Clearing first means a new prepare never mixes with a branch cached earlier.
                ClearCacheLists();//clear local cache
                ClearIdMappings();//clear id mappings

                // Captured now because the session may be switched to another schema before Paste
                // runs.
                schemaName = DAShared.ConnectionSettings.Schema;
                errroCode = -1;

                depthOfBranch = branchDepth;
                typeOfLastNode = lastNodeType;
                typeOfCopy = copyType;
                sourceNodeId = nodeid;

                // Loads the node with its child nodes; SaveNode later walks ChildNodes
                // recursively.
                nodeforPaste = nodeManager.RetrieveEntireNode(nodeid);

                //get node ids 
                List<string> idList = nodeManager.RetrieveNodeIDs(nodeid);

                // Gathers the navigation points of every node in the branch. Convert.ToInt32
                // throws if an id string is not numeric.
                for (int i = 0; i < idList.Count; i++)
                {
                    NaviPoint navpoint = new NaviPoint();
                    navpoint.NodeID = Convert.ToInt32(idList[i]);

                    navPoints.AddRange(PersistenceFacade.GetInstance.Get(navpoint, "NaviPoint"));
                }

                List<CategoryView> categoryList = NodeBusinessLogic.RetrieveCategories(nodeid);

                for (int j = 0; j < categoryList.Count; j++)
                {
                    // Without data the categories are still copied as nodes, but their
                    // measurements and graph cursors are not cached.
                    if (needCopyWithData)//measurement category don't need to copy to next DB
                    {
                        MeasurementBusinessLogic lm = new MeasurementBusinessLogic(categoryList[j].NodeID.Value);

                        measurList.AddRange(lm.RetrieveMeasurements(true, false, true, true));
                        graphCursors.AddRange(domainGraphManager.RetrieveGraphCursors(categoryList[j].NodeID.Value));
                    }
                }


                //used to transfer related data like operators, peak comments etc
                if (needCopyWithData)
                {
                    // Each operator is added once per OperatorID, however many measurements use
                    // it. Measurements with no operator are skipped.
                    for (int i = 0; i < measurList.Count; i++)
                    {
                        //patch: avoid same operator added multiple times from different measurements by same or different operator
                        if (measurList[i].Operator != null)
                        {
                            if (operators.Find(delegate(Operator.Operator o) { return o.OperatorID == measurList[i].Operator.OperatorID; }) == null)
                            {
                                operators.Add((Operator.Operator)measurList[i].Operator.Clone());
                            }
                        }
                    }

                    // Every cached measurement must have a Sensor. Only extended-sensor
                    // measurements can carry a wave file with peak comments.
                    List<MeasurementBase> extendedSensorMeasurements = measurList.FindAll(delegate(MeasurementBase m) { return m.Sensor.IsExtended; });

                    for (int j = 0; j < extendedSensorMeasurements.Count; j++)
                    {
                        //get peak comments related
                        ExtendedMeasurement extMeasure = extendedSensorMeasurements[j] as ExtendedMeasurement;
                        if (extMeasure != null)
                        {
                            if (extMeasure.AttachedWaveFile != null)
                            {
                                // WaveFileID.Value throws if an attached wave file has no id.
                                peakComments.AddRange(domainGraphManager.RetrievePeakComments(extMeasure.AttachedWaveFile.WaveFileID.Value));
                            }
                        }
                        else
                        {
                            AcceleroDynamicMeasurement accMeasure = extendedSensorMeasurements[j] as AcceleroDynamicMeasurement;
                            if (accMeasure != null)
                            {
                                if (accMeasure.AttachedWaveFile != null)
                                {
                                    peakComments.AddRange(domainGraphManager.RetrievePeakComments(accMeasure.AttachedWaveFile.WaveFileID.Value));
                                }
                            }
                        }





                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clear all cache and memory references
        /// </summary>
        public void Clean()
        {
            ClearCacheLists();//clear local cache
            ClearIdMappings();//clear id mappings

            schemaName = string.Empty;
            nodeforPaste = null;

            System.GC.Collect();
        }

        private void ClearIdMappings()
        {
            nodeIds.Clear();
            iconIds.Clear();
            navImageIds.Clear();
            measurIds.Clear();
            refMeasurIds.Clear();
            measurDataIds.Clear();
            waveFileIds.Clear();
        }

        private void ClearCacheLists()
        {
            measurList.Clear();
            navPoints.Clear();
            graphCursors.Clear();
            peakComments.Clear();
            operators.Clear();
        }

        #endregion

        #region public properties
        public string SchemaName
        {
            get { return schemaName; }
        }

        public int ErrorCode
        {
            get { return errroCode; }
        }
        #endregion

        #region paste related
        /// <summary>
        /// check the validity of the paste by checking earlier copy type & count & names of the target node
        /// </summary>
        /// <param name="targetLavel">target node level</param>
        /// <param name="targetNodeId">target node name</param>
        /// <returns></returns>
        public bool IsValidPaste(int targetLavel, int targetNodeId)
        {
            // The paste stays valid unless a check below fails.
            bool isValid = true;

            if (nodeforPaste != null)
            {
                //if source node is a tree node has childs, check whether target nodes can take childs
                if (typeOfLastNode == NodeBusinessLogic.TreeNodeTypes.TreeNode)
                {
                    // With the limit at 1, only target level 0 with depth 0 passes.
                    if ((targetLavel + depthOfBranch) >= lastTreeNodeLevel)
                    {
                        errroCode = 0;
                        isValid = false;
                    }
                }   //if source node is a measure category has childs , check weather the target nodes can take childs
                else if (typeOfLastNode == NodeBusinessLogic.TreeNodeTypes.Category)
                {
                    if ((targetLavel + depthOfBranch) > lastMeasureNodeLevel)
                    {
                        errroCode = 0;
                        isValid = false;
                    }
                }

                if (isValid)
                {

                    // The target is loaded only after the depth checks pass. The later checks do
                    // not stop at the first failure, so several errors may be logged while the
                    // code stays 1.
                    NodeBase targetNode = nodeManager.RetrieveEntireNode(targetNodeId);
                    //e.g if the target node is a measure category  it can't take new childs

                    if (targetNode.TreeNodeType == NodeBusinessLogic.TreeNodeTypes.Category)
                    {
                        Log.Instance.LogMsg("Invalid paste. target node is a measurement category. A measurement category can not be a parent of another node"
                            , Log.Level.Error);
                        isValid = false;
                        errroCode = 1;
                    }
                    //check the desire node types of the target to take children

                    switch (nodeforPaste.TreeNodeType)
                    {

                        //if the source node is tree node only tree and measure node can be parent for it
                        case NodeBusinessLogic.TreeNodeTypes.TreeNode:
                            // A tree node is refused under a node whose children are categories.
                            if (targetNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.Category)
                            {
                                Log.Instance.LogMsg("Invalid paste. only a measurement category can paste under selected node.", Log.Level.Error);
                                isValid = false;
                                errroCode = 1;
                            }
                            break;
                        //if source node is a measure node it can only pasted to tree nodes and only if measure node name is unique under the
                        //selected tree node
                        case NodeBusinessLogic.TreeNodeTypes.Category:
                            // A category is refused under a node that takes no children, and also
                            // when its name already exists there. Either case gives code 1.
                            if (targetNode.ChildNodeType == NodeBusinessLogic.ChildNodeTypes.None)
                            {
                                Log.Instance.LogMsg("Invalid paste. only a tree node can paste under selected node.", Log.Level.Error);
                                isValid = false;
                                errroCode = 1;
                            }

                            if (nodeManager.IsNodeNameExists(nodeforPaste, targetNodeId, BLShared.UIModes.NewEntry))
                            {
                                Log.Instance.LogMsg("Invalid paste. source node name is already exists under the target node.", Log.Level.Error);
                                isValid = false;
                                errroCode = 1;
                            }
                            break;
                        // Any other source node type is refused.
                        default: Log.Instance.LogMsg("Invalid paste. source node has invalid type.", Log.Level.Error);
                            isValid = false;
                            errroCode = 1;
                            break;
                    }

                    targetNode = null;
                }
            }
            else
            {
                // Nothing was prepared, or Clean has run since.
                isValid = false;
                errroCode = 2;
            }

            return isValid;
        }


        /// <summary>
        /// parentId is the new parent of the pasted root. rootId is kept for saving new operators.
        /// Nothing happens when no branch is prepared or the copy type is None.
        /// </summary>
        public void Paste(int parentId, int rootId, bool copyWithData)
        {
            try
            {
                if (nodeforPaste != null)
                {
                    // Pasting the same prepared branch twice would otherwise add the same source
                    // ids again and make Dictionary.Add throw.
                    ClearIdMappings();
                    destinationDbId = rootId;

                    // Only the root gets the new parent here. Child ParentIDs are remapped in
                    // SaveNode as each parent is saved.
                    nodeforPaste.ParentID = parentId;

                    // Within one schema the existing rows are moved, so ids, measurements and
                    // cursors stay as they are. Across schemas everything is copied with data,
                    // whatever copyWithData says.
                    if (typeOfCopy == NodeBusinessLogic.CopyTypes.Cut)
                    {
                        //cut and paste process is different according to wether source schema is different from current
                        if (schemaName == DAShared.ConnectionSettings.Schema)
                        {
                            //if target and source schemas are same 
                            //check existance of node name under same schema                    
                           
                            if (nodeManager.IsNodeNameExsits(nodeforPaste,BLShared.UIModes.EditEntry))
                            {
                                //get new name for the source node name, so need to add cut before it
                                nodeforPaste.NodeName = nodeManager.GetPasteNodeName(parentId,nodeforPaste.NodeName);
                            }

                            // Next order number places the moved node last under its new parent.
                            nodeforPaste.NodeOrder = nodeManager.GetNextOrderNumber(parentId);
                            nodeManager.UpdateNode(nodeforPaste);

                        }
                        else
                        {
                            //if target and source schemas are different
                            //first export data to new schema or paste data to new schema and then remove node from current schema
                            //pasting data to target schema                        
                            TranferData(true);

                            //Set source schema to connection
                            string currentSchema = DAShared.ConnectionSettings.Schema;
                            // The transfer has committed before this point, so a failing transfer
                            // leaves the source branch in place. The session switches to the
                            // source schema only for the delete and then back.
                            SystemConfig.SysConfigBusinessLogic sbl = new SystemConfig.SysConfigBusinessLogic();
                            sbl.SetSessionSchema(schemaName);
                            nodeManager.DeleteNode(sourceNodeId);
                            sbl.SetSessionSchema(currentSchema);
                        }
                    }
                    else if (typeOfCopy == NodeBusinessLogic.CopyTypes.Copy)
                    {
                        TranferData(copyWithData);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region private functions
        /// <summary>
        /// Operators, nodes, icons and images are written through one transaction that is committed
        /// at the end and rolled back on any exception.
        /// </summary>
        private void TranferData(bool copyWithData)
        {
            IDbTransaction trans = null;
            try
            {
                //begin transaction
                _Database.BeginTransaction();
                // Order matters. Operators come first so measurement operator ids are remapped
                // before SaveNode saves measurements. SaveNode fills the id maps that peak
                // comments and navigation points read.
                trans = _Database.CurrentTransaction;

                //if target schema has node with same name already
                //change the source node name adding copy before it

                if (nodeManager.IsNodeNameExsits(nodeforPaste,BLShared.UIModes.NewEntry))
                {
                    // Renames the pasted root when its name already exists at the target.
                    nodeforPaste.NodeName = nodeManager.GetPasteNodeName(nodeforPaste.ParentID.Value, nodeforPaste.NodeName);
                }

                //transfer operators of measurements
                SaveOperators(trans);


                //transfer node
                SaveNode(nodeforPaste, trans);

                //transfer peak comment objects
                if (copyWithData)
                {
                    // Must run after SaveNode, because waveFileIds is filled while measurements
                    // are saved.
                    SavePeakComments();
                }


                //transfer navigation points
                SaveNavigationPoints();

                _Database.CommitTransaction();
            }
            catch (Exception ex)
            {
                _Database.RollBackTransaction();
                throw ex;
            }
            finally
            {
                if (trans != null)
                {
                    trans.Dispose();
                }
            }
        }


        //check transfer policy to copy or paste according to the selected object. e.g dont copy measure cat info if it is not selected
        //for paste or copy
        private void SaveNode(NodeBase node, IDbTransaction trans)
        {
            // Recursive walk where parents are saved before children, so nodeIds already holds
            // each parent's new id. Node types other than tree node and category are skipped.
            switch (node.TreeNodeType)
            {
                case NodeBusinessLogic.TreeNodeTypes.TreeNode: TreeNode tNode = node as TreeNode;

                    SaveIcons(tNode.NodeIcons, trans);
                    SaveNavigationImage(tNode.NavigationImage, trans);
                    SaveTreeNode(tNode, trans);
                    for (int i = 0; i < tNode.ChildNodes.Count; i++)
                    {

                        // The child's ParentID is still a source id. This throws
                        // KeyNotFoundException if the parent's save returned no id.
                        tNode.ChildNodes[i].ParentID = nodeIds[tNode.ChildNodes[i].ParentID.Value];
                        SaveNode(tNode.ChildNodes[i], trans);
                    }
                    break;

                case NodeBusinessLogic.TreeNodeTypes.Category: MeasurementNode mNode = node as MeasurementNode;
                    // Cached measurements and cursors are matched by the source category id, so it
                    // is read before the save.
                    int srcMeasurNodeId = node.NodeID.Value;

                    SaveMeasurementNode(mNode, trans);
                    SaveMeasurements(srcMeasurNodeId);
                    SaveGraphCursors(srcMeasurNodeId);
                    break;

               
            }
        }



        //This is applicable to a tree node or a measurement node
        private void SaveIcons(List<SysImage> iconList, IDbTransaction trans)
        {

            // Default images are skipped and keep their ids. Any other image is saved once per
            // transfer, and later nodes using the same source image get the mapped id.
            for (int i = 0; i < iconList.Count; i++)
            {
                //if icon is not a defaut icon
                //save icons if not already tranfered using cached mapping information
                if (iconList[i].ImageType != ImageBusinessLogic.ImageTypes.DefaultImages)
                {
                    if (iconIds.ContainsKey(iconList[i].ImageID.Value))//if icon has already been saved update icon id to new
                    {
                        iconList[i].ImageID = iconIds[iconList[i].ImageID.Value];
                    }
                    else//if icon hasn't save yet save
                    {
                        int iconId = iconList[i].ImageID.Value;
                        int? newIconId = iconManager.SaveImage(iconList[i], trans);

                        if (newIconId.HasValue)
                        {
                            iconIds.Add(iconId, newIconId.Value);
                        }
                    }
                }
            }
        }

        //Navigation images are not defaults. So no need to check wether the image is a default defore saving
        private void SaveNavigationImage(SysImage navImage, IDbTransaction trans)
        {
            // Null means the node has no navigation image.
            if (navImage != null)
            {
                if (navImageIds.ContainsKey(navImage.ImageID.Value))
                {
                    navImage.ImageID = navImageIds[navImage.ImageID.Value];
                }
                else
                {
                    int nodeImageId = navImage.ImageID.Value;
                    int? newNavImageId = navImageManager.SaveImage(navImage, trans);

                    if (newNavImageId.HasValue)
                    {
                        navImageIds.Add(nodeImageId, newNavImageId.Value);
                    }
                }
            }
        }

        private void SaveTreeNode(TreeNode node, IDbTransaction trans)
        {
            // Source id is kept to record the mapping once the new id is known.
            int treeNodeId = node.NodeID.Value;

            //if target schema has node with same name already change the source node name adding copy before it
            if (nodeManager.IsNodeNameExsits(node,BLShared.UIModes.NewEntry))
            {
                node.NodeName = nodeManager.GetPasteNodeName(node.ParentID.Value, node.NodeName);
            }

            //identify node order and retrieve save node
            node.NodeOrder = nodeManager.GetNextOrderNumber(node.ParentID.Value);
            int? newNodeId = nodeManager.SaveTreeNodeAndRetrieveID(node, trans);

            if (newNodeId.HasValue)
            {
                nodeIds.Add(treeNodeId, newNodeId.Value);
            }
        }


        private void SaveMeasurementNode(MeasurementNode node, IDbTransaction trans)
        {
            int measureNodeId = node.NodeID.Value;

            //update node order
            node.NodeOrder = nodeManager.GetNextOrderNumber(node.ParentID.Value);
            int? newNodeId = nodeManager.SaveCategoryAndRetrieveID(node, trans);


            if (newNodeId.HasValue)
            {
                measurIds.Add(measureNodeId, newNodeId.Value);
            }
        }



        private void SaveMeasurements(int nodeid)
        {
            // Only measurements of this source category are saved.
            List<MeasurementBase> meList = measurList.FindAll(delegate(MeasurementBase m) { return m.CategoryID == nodeid; });

            // Throws if the category save returned no id.
            MeasurementBusinessLogic mm = new MeasurementBusinessLogic(measurIds[nodeid]);

            for (int j = 0; j < meList.Count; j++)
            {

                // Source ids are read before the measurement is re-pointed and saved.
                int oldMeasurementID = meList[j].MeasurementID.Value;
                int? oldWaveFileId = null;
                int? newWaveFileId = null;


                //handle wave file ids for extended sensors
                if (meList[j].Sensor.IsExtended)
                {
                    ExtendedMeasurement extMeasure = meList[j] as ExtendedMeasurement;
                    if (extMeasure != null)
                    {
                        if (extMeasure.AttachedWaveFile != null)
                        {
                            oldWaveFileId = extMeasure.AttachedWaveFile.WaveFileID;
                        }
                    }
                    else
                    {
                        AcceleroDynamicMeasurement accMeasure = meList[j] as AcceleroDynamicMeasurement;
                        if (accMeasure != null)
                        {
                            if (accMeasure.AttachedWaveFile != null)
                            {
                                oldWaveFileId = accMeasure.AttachedWaveFile.WaveFileID;
                            }
                        }
                    }
                }

                // Re-points the measurement to the new category before saving.
                meList[j].CategoryID = measurIds[nodeid];


                bool hasErrorOccured = false;
                int? id = mm.SaveMeasurementAndRetrieveLastID(meList[j], true, hasErrorOccured);

                if (id.HasValue)
                {
                    measurDataIds.Add(nodeid.ToString() + "-" + oldMeasurementID.ToString(), id.Value);
                    if (meList[j].Sensor.IsExtended)
                    {
                        // The wave file is read back from the new measurement to pair the old wave
                        // file id with the new one for peak comments.
                        Measurement.WaveFile waveFile = mm.RetrieveMeasurementWaveFile(id.Value, false);
                        if (waveFile != null)
                        {
                            newWaveFileId = waveFile.WaveFileID;
                        }
                    }

                    // A mapping is recorded only when both the old and the new wave file are
                    // known.
                    if (oldWaveFileId.HasValue && newWaveFileId.HasValue)
                    {
                        waveFileIds.Add(oldWaveFileId.Value, newWaveFileId.Value);
                    }

                }

            }
        }

        /// <summary>
        /// Operators with the default name are skipped, so measurements keep that operator id
        /// unchanged.
        /// </summary>
        private void SaveOperators(IDbTransaction trans)
        {
            for (int i = 0; i < operators.Count; i++)
            {
                if (operators[i].OperatorName != BLShared.DefaultOperatorName)
                {
                    // The operator name is the match key at the target.
                    Operator.Operator opr = operatorManager.RetrieveOperator(operators[i].OperatorName);
                    if (opr != null)
                    {
                        //if operator is already available in the target use globally unique details of it       
                        if (opr.OperatorID != operators[i].OperatorID)
                        {
                            //even update all measurements
                            for (int j = 0; j < measurList.Count; j++)
                            {
                                if (measurList[j].Operator != null && measurList[j].Operator.OperatorID == operators[i].OperatorID)
                                {
                                    measurList[j].Operator.OperatorID = opr.OperatorID;
                                }
                            }
                        }
                        operators[i] = opr;
                    }
                    else
                    {
                        //else save operator at target and use new operator details
                        int? newOperatorId = operatorManager.SaveOperatorAndGetId(destinationDbId, operators[i], trans);

                        if (newOperatorId.HasValue)
                        {
                            //replace all measurements referenced to  the dummy operator with new operator details
                            for (int j = 0; j < measurList.Count; j++)
                            {
                                if (measurList[j].Operator != null && measurList[j].Operator.OperatorID == operators[i].OperatorID)
                                {
                                    measurList[j].Operator.OperatorID = newOperatorId.Value;
                                }
                            }
                            //update new operator object details
                            operators[i] = operatorManager.RetrieveOperator(newOperatorId.Value);

                        }

                    }
                }
            }

        }

        private void SaveGraphCursors(int nodeid)
        {
            // Only cursors of this source category are saved. A cursor whose measurement was not
            // saved is dropped.
            List<GraphCursor> gcList = graphCursors.FindAll(delegate(GraphCursor g) { return g.NodeID == nodeid; });

            for (int k = 0; k < gcList.Count; k++)
            {
                int? newMeasurNodeId = null;
                int? newMeasurDataId = null;

                //get new node id
                if (measurIds.ContainsKey(nodeid))
                {
                    newMeasurNodeId = measurIds[nodeid];
                }
                //get new measurement data id
                if (measurDataIds.ContainsKey(nodeid.ToString() + "-" + gcList[k].MeasurementID.ToString()))
                {
                    newMeasurDataId = measurDataIds[nodeid.ToString() + "-" + gcList[k].MeasurementID.ToString()];
                }


                if (newMeasurNodeId.HasValue && newMeasurDataId.HasValue)
                {
                    gcList[k].MeasurementID = newMeasurDataId.Value;
                    gcList[k].NodeID = newMeasurNodeId.Value;

                    domainGraphManager.AttachAndSaveGraphCursor(gcList[k]);
                }

            }

        }

        private void SaveNavigationPoints()
        {
            for (int i = 0; i < navPoints.Count; i++)
            {
                // Entries that are not NaviPoint are ignored.
                NaviPoint nvp = navPoints[i] as NaviPoint;
                if (nvp != null)
                {
                    int? newLinkedNodeID = null;
                    int? newNodeId = null;
                    //check whther points to a tree node or a  measurement node

                    if (nodeIds.ContainsKey(nvp.LinkedNodeID.Value))
                    {
                        newLinkedNodeID = nodeIds[nvp.LinkedNodeID.Value];
                    }
                    else if (measurIds.ContainsKey(nvp.LinkedNodeID.Value))
                    {
                        newLinkedNodeID = measurIds[nvp.LinkedNodeID.Value];
                    }

                    // The owning node must be a tree node saved in this transfer. Points that link
                    // outside the copied branch are dropped.
                    if (nodeIds.ContainsKey(nvp.NodeID.Value))
                    {
                        newNodeId = nodeIds[nvp.NodeID.Value];
                    }

                    if (newLinkedNodeID.HasValue && newNodeId.HasValue)
                    {
                        //reset guid so that save automatically considered as an add not an update
                        nvp.m_guid = System.Guid.Empty;
                        nvp.NodeID = newNodeId;
                        nvp.LinkedNodeID = newLinkedNodeID;

                        PersistenceFacade.GetInstance.Set(nvp);
                    }
                }
            }
        }

        private void SavePeakComments()
        {
            for (int i = 0; i < peakComments.Count; i++)
            {
                // Comments on wave files that were not saved again are dropped. Each .Value throws
                // if that coordinate or the FFT function is null.
                if (waveFileIds.ContainsKey(peakComments[i].WaveID.Value))
                {
                    int newWaveFileId = waveFileIds[peakComments[i].WaveID.Value];

                    domainGraphManager.SavePeakComment(newWaveFileId, peakComments[i].PeakXCordinate.Value,
                        peakComments[i].PeakYCordinate.Value, peakComments[i].CommentXCordinate.Value, peakComments[i].CommentYCordinate.Value,
                        peakComments[i].CommentText, peakComments[i].SpecialFFTFunction.Value);
                }
            }
        }
        #endregion
    }
}
