/*
 * Reads node data from the connected database and builds measurement nodes from the
 * point-of-measure tables read by the 340 methods. GetTreeNodes loads one level of the current
 * tree, using raw SQL on SQLite and the PersistenceFacade otherwise. The 340 readers work only on
 * SQLite and return an empty list for any other database type. Their dynamic and static results
 * are passed to the matching Merge method, which collapses consecutive rows with the same id into
 * one result and hands it to a Create method. The Create method looks up a SensorsParameters340
 * entry and saves a category inside the caller's transaction. The caller must fill
 * PointOfMeasureIDS beforehand, because both Merge methods use it to translate old
 * point-of-measure ids into new ones.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Database;
using UltraWave_Suite.Event;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemImage;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;
using UltraWave_Suite.Persistency.Model.Filters;

namespace UltraWave_Suite.Node
{
    using static Database.DAShared;

    public partial class NodeDataAccess : DataAccess
    {
        #region TreeNode

        /// <summary>
        /// Returns the direct children of Parent_ID, sorted by node order, each with its node icons
        /// and navigation image attached from the image manager. SQLite is queried with
        /// hand-written SQL; every other database type goes through the PersistenceFacade. Errors
        /// are rethrown to the caller, and on the SQLite path the reader is closed in the finally
        /// block.
        /// </summary>
        private List<NodeBase> GetTreeNodes(int Parent_ID)
        {
            IDataReader dr = null;
            List<NodeBase> listResult = new List<NodeBase>();

            EventBusinessLogic oEventBL = new EventBusinessLogic();
            DateTime oDateStart = DateTime.Now;
            DateTime oDateEnd = DateTime.Now;

            if (_Database.DbType == DbTypes.SQLite)
            {
                List<TreeNode> nodes = new List<TreeNode>();
                // The node_key condition keeps only rows of the TreeNode type, so other node kinds
                // under the same parent are left out. For example, Parent_ID 5 produces
                // "node_parentid=5".
                _sSQL = string.Format("select node_id, node_name, node_parentid, node_order from tbl_mast_nodes where node_parentid={0} and node_key={1} order by node_order;", Parent_ID, (Int32)NodeBusinessLogic.TreeNodeTypes.TreeNode);
                try
                {
                    dr = ExecuteReader(_sSQL);
                    while (dr.Read())
                    {
                        TreeNode node = new TreeNode();
                        node.NodeID = Convert.ToInt32(dr["node_id"].ToString());
                        node.NodeName = dr["node_name"].ToString();
                        // This branch only runs when DbType is SQLite, so the condition here is
                        // false and NodeName170 keeps its default; the query also does not select
                        // node_name_170.
                        if (_Database.DbType != DbTypes.SQLite)
                        {
                            node.NodeName170 = dr["node_name_170"].ToString();
                        }
                        node.ParentID = Convert.ToInt32(dr["node_parentid"].ToString());
                        node.NodeOrder = Convert.ToInt32(dr["node_order"].ToString());
                        nodes.Add(node);
                    }
                    // The reader is closed before the image lookups start, so no reader is still
                    // open while the image manager runs its calls. The finally block closes it
                    // again if an exception happens earlier.
                    dr.Close();

                    // Each node needs two image-manager calls, one for its icons and one for its
                    // navigation image, so the cost grows with the number of children.
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        nodes[i].NodeIcons = this._ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(nodes[i].NodeID));
                        nodes[i].NavigationImage = this._ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(nodes[i].NodeID));
                        Log.Instance.LogMsg("tree node read from DB - " + this._Database.DbType.ToString() + "\n\rInfo - " + nodes[i].ToString(), Log.Level.Verbose);
                        listResult.Add(nodes[i]);
                    }

                    oDateEnd = DateTime.Now;
                    {
                        // Milliseconds is only the 0–999 part of the elapsed TimeSpan, so a run
                        // that takes 1250 ms is logged as 250.
                        Log.Instance.LogMsg("GetTreeNodes - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
                        return listResult;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // A TreeNode with only its ParentID set is passed to PersistenceFacade.Get
                    // together with an order filter on node_order. The objects that come back are
                    // cast to TreeNode before their images are attached.
                    TreeNode oTreeNode = new TreeNode();
                    oTreeNode.ParentID = Parent_ID;
                    List<object> nodeResult = PersistenceFacade.GetInstance.Get(oTreeNode, null, new OrderFilter(OrderBy.node_order), TreeNode.className);
                    for (int i = 0; i < nodeResult.Count; i++)
                    {
                        ((TreeNode)nodeResult[i]).NodeIcons = this._ImageManager.RetrieveNodeImagesAttachWithNode(Convert.ToInt32(((TreeNode)nodeResult[i]).NodeID));
                        ((TreeNode)nodeResult[i]).NavigationImage = this._ImageManager.RetrieveNavigationImageAttachWithNode(Convert.ToInt32(((TreeNode)nodeResult[i]).NodeID));
                        Log.Instance.LogMsg("tree node read from DB - " + this._Database.DbType.ToString() + "\n\rInfo - " + ((TreeNode)nodeResult[i]).ToString(), Log.Level.Verbose);
                        listResult.Add((TreeNode)nodeResult[i]);
                    }

                    oDateEnd = DateTime.Now;
                    {
                        Log.Instance.LogMsg("GetTreeNodes - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
                        return listResult;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion TreeNode

        #region Synchronize 3.40
        /// <summary>
        /// Loads the assets under Parent_ID from the asset and assetreadable tables as TreeNodes,
        /// using tagid as the node Guid. A null Parent_ID selects the top-level assets. Because of
        /// the inner join, an asset with no assetreadable row is skipped, and an asset with several
        /// assetreadable rows appears once per row. Any database type other than SQLite gets an
        /// empty list.
        /// </summary>
        private List<NodeBase> GetTreeNodes340(int? Parent_ID)
        {
            IDataReader dr = null;
            List<NodeBase> listResult = new List<NodeBase>();

            EventBusinessLogic oEventBL = new EventBusinessLogic();
            DateTime oDateStart = DateTime.Now;
            DateTime oDateEnd = DateTime.Now;

            if (_Database.DbType == DbTypes.SQLite)
            {
                List<TreeNode> nodes = new List<TreeNode>();
                StringBuilder sQuery = new StringBuilder();
                // SQL "= null" never matches any row, so root assets need their own query that
                // uses "is null".
                if (!Parent_ID.HasValue)
                    sQuery.Append("select A.id, A.name, A.parent, A.sortorder, AR.tagid from asset A, assetreadable AR where A.id = AR.asset AND A.parent is null order by A.sortorder;");
                else
                    sQuery.Append("select A.id, A.name, A.parent, A.sortorder, AR.tagid from asset A, assetreadable AR where A.id = AR.asset AND A.parent = " + Parent_ID.ToString() +" order by A.sortorder;");
                try
                {
                    // The command and connection come directly from _Database and the connection
                    // is opened here, instead of going through the ExecuteReader helper used by
                    // GetTreeNodes.
                    IDbCommand Command = _Database.GetCommand();
                    Command.CommandText = sQuery.ToString();
                    Command.Connection = _Database.GetConnection();
                    _Database.OpenConnection();
                    dr = Command.ExecuteReader();

                    while (dr.Read())
                    {
                        TreeNode node = new TreeNode();
                        node.NodeID = Convert.ToInt32(dr["id"].ToString());
                        node.NodeName = dr["name"].ToString();
                        // A NULL parent turns into an empty string through DBNull.ToString, so
                        // root assets keep the default ParentID instead of failing in
                        // Convert.ToInt32.
                        if (dr["parent"].ToString() != string.Empty)
                            node.ParentID = Convert.ToInt32(dr["parent"].ToString());
                        node.NodeOrder = Convert.ToInt32(dr["sortorder"].ToString());
                        // tagid must be a valid GUID string; otherwise new Guid throws
                        // FormatException, and that exception leaves the method.
                        node.Guid = new Guid(dr["tagid"].ToString());
                        nodes.Add(node);
                    }
                    dr.Close();

                    for (int i = 0; i < nodes.Count; i++)
                    {
                        Log.Instance.LogMsg("tree node read from DB - " + this._Database.DbType.ToString() + "\n\rInfo - " + nodes[i].ToString(), Log.Level.Verbose);
                        listResult.Add(nodes[i]);
                    }

                    oDateEnd = DateTime.Now;
                    {
                        Log.Instance.LogMsg("GetTreeNodes - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
                        return listResult;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// Reads every row of pointofmeasure as a TreeNode, without filtering by asset. Every node
        /// is given rootNode as its parent, so the result is a flat list under that one node,
        /// ordered by assetreadable and then by sortorder. Any database type other than SQLite gets
        /// an empty list.
        /// </summary>
        public List<NodeBase> GetPointOfMeasuresFrom340(DatabaseNode rootNode)
        {
            IDataReader dr = null;
            List<NodeBase> listResult = new List<NodeBase>();
            DateTime oDateStart = DateTime.Now;
            DateTime oDateEnd = DateTime.Now;

            if (_Database.DbType == DbTypes.SQLite)
            {
                StringBuilder sQuery = new StringBuilder();
                sQuery.Append("select id, name, assetreadable, sortorder, tagid from pointofmeasure order by assetreadable, sortorder;");
                try
                {
                    IDbCommand Command = _Database.GetCommand();
                    Command.CommandText = sQuery.ToString();
                    Command.Connection = _Database.GetConnection();
                    _Database.OpenConnection();
                    dr = Command.ExecuteReader();

                    while (dr.Read())
                    {
                        TreeNode node = new TreeNode();
                        node.NodeID = Convert.ToInt32(dr["id"].ToString());
                        node.NodeName = dr["name"].ToString();
                        // NodeName170 is set to an empty string explicitly, so it is never null
                        // for these nodes.
                        node.NodeName170 = string.Empty;
                        // The parent comes from rootNode and not from the row, so the asset link
                        // in the assetreadable column is only used for sorting.
                        node.ParentID = Convert.ToInt32(rootNode.NodeID);
                        node.NodeOrder = Convert.ToInt32(dr["sortorder"].ToString());
                        node.Guid = new Guid(dr["tagid"].ToString());
                        listResult.Add(node);
                    }
                    dr.Close();

                    oDateEnd = DateTime.Now;
                    {
                        Log.Instance.LogMsg("GetTreeNodes - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
                        return listResult;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                }
            }

            return listResult;
        }

        /// <summary>
        /// Returns one PointOfMeasureDynamicResult per calculation-constant row, so a single
        /// dynamic point can produce several results, each filling at most one of the value fields.
        /// The inner joins drop dynamic points that have no constants or no matching sensor model.
        /// Sorting by A.sortorder and then A.id keeps all rows of one dynamic point next to each
        /// other, which MergeMeasurementNodesFromPointOfMeasuresDynamicFrom340 relies on.
        /// </summary>
        public List<PointOfMeasureDynamicResult> GetPointOfMeasuresDynamicResultFrom340()
        {
            IDataReader dr = null;
            List<PointOfMeasureDynamicResult> listResult = new List<PointOfMeasureDynamicResult>();
            DateTime oDateStart = DateTime.Now;
            DateTime oDateEnd = DateTime.Now;

			if (_Database.DbType == DbTypes.SQLite)
			{
				StringBuilder sQuery = new StringBuilder();
				sQuery.Append(@"select A.tagid, A.sortorder, B.pointofmeasuredynamic, A.pointofmeasure, B.name, B.typecalcconstant, B.value, C.hardid
                             from pointofmeasuredynamic A, pointofmeasuredyncalcconstantlist B, assetsensormodel C
                             where	B.pointofmeasuredynamic = A.id and
	                                A.assetsensormodel = C.id
                             order by A.sortorder, A.id;");
                try
                {
                    IDbCommand Command = _Database.GetCommand();
                    Command.CommandText = sQuery.ToString();
                    Command.Connection = _Database.GetConnection();
                    _Database.OpenConnection();
                    dr = Command.ExecuteReader();
                    while (dr.Read())
                    {
                        PointOfMeasureDynamicResult pointOfMeasureDynamicResult = new PointOfMeasureDynamicResult();
                        pointOfMeasureDynamicResult.PointOfMeasureDynamicId = Convert.ToInt32(dr["pointofmeasuredynamic"].ToString());
                        pointOfMeasureDynamicResult.PointOfMeasureDynamicTagId = new Guid(dr["tagid"].ToString());
                        pointOfMeasureDynamicResult.PointOfMeasureId = Convert.ToInt32(dr["pointofmeasure"].ToString());
                        // typecalcconstant decides which property receives the value: 1
                        // Samplerate, 2 Sensivity, 3 Volume, 4 RecordTime, 5 Mixer, 6 Filter. Any
                        // other code sets nothing. An empty (NULL) value leaves the chosen
                        // property null.
                        int typeCalcConstant = Convert.ToInt32(dr["typecalcconstant"].ToString());
                        if (typeCalcConstant == 1 /*sample rate*/)
                        {
                            if (dr["value"].ToString() != string.Empty)
                                pointOfMeasureDynamicResult.Samplerate = Convert.ToInt32(dr["value"].ToString());
                        }
                        else if (typeCalcConstant == 2 /*sensivity*/)
                        {
                            if (dr["value"].ToString() != string.Empty)
                                pointOfMeasureDynamicResult.Sensivity = Convert.ToInt32(dr["value"].ToString());
                        }
                        else if (typeCalcConstant == 3 /*volume*/)
                        {
                            if (dr["value"].ToString() != string.Empty)
                                pointOfMeasureDynamicResult.Volume = Convert.ToInt32(dr["value"].ToString());
                        }
                        else if (typeCalcConstant == 4 /*record time*/)
                        {
                            if (dr["value"].ToString() != string.Empty)
                                pointOfMeasureDynamicResult.RecordTime = Convert.ToInt32(dr["value"].ToString());
                        }
                        else if (typeCalcConstant == 5 /*mixer*/)
                        {
                            if (dr["value"].ToString() != string.Empty)
                                pointOfMeasureDynamicResult.Mixer = Convert.ToInt32(dr["value"].ToString());
                        }
                        else if (typeCalcConstant == 6 /*filter*/)
                        {
                            if (dr["value"].ToString() != string.Empty)
                                pointOfMeasureDynamicResult.Filter = Convert.ToInt32(dr["value"].ToString());
                        }
                        int hardId = Convert.ToInt32(dr["hardid"].ToString());
                        // The sensor hard id is stored as uppercase hex with a 0x prefix, for
                        // example 255 becomes "0xFF". This string is compared with SensorHardId
                        // and with "0x31" when the parameters are matched.
                        pointOfMeasureDynamicResult.HardId = string.Format("0x{0:X}", hardId);
                        listResult.Add(pointOfMeasureDynamicResult);
                    }
                    dr.Close();
                    
                    oDateEnd = DateTime.Now;
                    Log.Instance.LogMsg("GetPointOfMeasuresDynamicResult - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
                    return listResult;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                }
            }
            return listResult;
        }

		/// <summary>
		/// Returns one PointOfMeasureStaticResult per row of pointofmeasurestatic joined to its
		/// sensor model. The LEFT JOIN keeps static points that have no calculation constants,
		/// producing one row with NULL constant columns; a point with several constants produces
		/// several rows with the same id. Any database type other than SQLite gets an empty list.
		/// </summary>
		public List<PointOfMeasureStaticResult> GetPointOfMeasuresStaticResultFrom340()
		{
			IDataReader dr = null;
            List<PointOfMeasureStaticResult> listResult = new List<PointOfMeasureStaticResult>();
            DateTime oDateStart = DateTime.Now;
            DateTime oDateEnd = DateTime.Now;

			if (_Database.DbType == DbTypes.SQLite)
			{
				StringBuilder sQuery = new StringBuilder();
				sQuery.Append(@"select A.tagid, A.sortorder, A.id, A.pointofmeasure, B.name, B.typecalcconstant, B.value, C.hardid
                             from assetsensormodel C
                             JOIN pointofmeasurestatic A ON C.id = A.assetsensormodel
                             LEFT JOIN pointofmeasurestatcalcconstantlist B ON B.pointofmeasurestatic = A.id
                             order by A.sortorder;");
                try
                {
                    IDbCommand Command = _Database.GetCommand();
                    Command.CommandText = sQuery.ToString();
                    Command.Connection = _Database.GetConnection();
                    _Database.OpenConnection();
                    dr = Command.ExecuteReader();

                    while (dr.Read())
                    {
						PointOfMeasureStaticResult pointOfMeasureStaticResult = new PointOfMeasureStaticResult();
						pointOfMeasureStaticResult.PointOfMeasureStaticId = Convert.ToInt32(dr["id"].ToString());
						pointOfMeasureStaticResult.PointOfMeasureStaticTagId = new Guid(dr["tagid"].ToString());
						pointOfMeasureStaticResult.PointOfMeasureId = Convert.ToInt32(dr["pointofmeasure"].ToString());
						// An empty string here means the LEFT JOIN found no constant row, because
						// DBNull renders as an empty string.
						if (dr["typecalcconstant"].ToString() != string.Empty)
						{
							Convert.ToInt32(dr["typecalcconstant"].ToString());
                        }
						// The same hex formatting as in the dynamic reader is used, so HardId can
						// be compared with SensorHardId.
						Int32 hardId = Convert.ToInt32(dr["hardid"].ToString());
						pointOfMeasureStaticResult.HardId = string.Format("0x{0:X}", hardId);
						listResult.Add(pointOfMeasureStaticResult);
                    }
                    dr.Close();

                    oDateEnd = DateTime.Now;
                    Log.Instance.LogMsg("GetPointOfMeasuresStaticResult - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
					return listResult;
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					if (dr != null)
						dr.Close();
				}
			}
			return listResult;
		}

		/// <summary>
		/// Walks a list grouped by PointOfMeasureDynamicId and creates one measurement node per
		/// group, recording old dynamic id to new node id in PointOfMeasureDynamicIDS; the new id
		/// is null when no sensor parameters matched. The returned list is always empty, so the
		/// result is in the hashtable and the database. Example: rows (7, Samplerate 1000), (7,
		/// Filter 2), (8, Volume 3). Row 1's sample rate is carried onto row 2. At row 3 the id
		/// changes, so row 2 is saved with Samplerate 1000 and Filter 2, and row 3 is saved after
		/// the loop.
		/// </summary>
		public List<NodeBase> MergeMeasurementNodesFromPointOfMeasuresDynamicFrom340(List<PointOfMeasureDynamicResult> pointOfMeasureDynamicResultList, Hashtable PointOfMeasureIDS, Hashtable PointOfMeasureDynamicIDS, IDbTransaction Trans)
		{
			List<NodeBase> listResult = new List<NodeBase>();
			DateTime oDateStart = DateTime.Now;
			DateTime oDateEnd = DateTime.Now;
			PointOfMeasureDynamicResult pointOfMeasureDynamicResult = null;
            PointOfMeasureDynamicResult next_pointOfMeasureDynamicResult = null;
			Int32 i = 0;
			try
			{
				// An empty list returns before the sensor parameter list is loaded and before
				// anything is written.
				if (pointOfMeasureDynamicResultList.Count == 0)
				{
					return listResult;
				}
				// The sensor parameter list is loaded once here and shared by every Create call in
				// this merge.
				List<SensorsParameters340> sensorsParameters340List = SensorsParameters340BusinessLogic.GetSensorsParametersList();
				pointOfMeasureDynamicResult = pointOfMeasureDynamicResultList[i];
				i++;
                for (; i < pointOfMeasureDynamicResultList.Count; i++)
                {
                    next_pointOfMeasureDynamicResult = pointOfMeasureDynamicResultList[i];
                    if (next_pointOfMeasureDynamicResult.PointOfMeasureDynamicId != pointOfMeasureDynamicResult.PointOfMeasureDynamicId)
                    {
                        // The old point-of-measure id is replaced with the new one from
                        // PointOfMeasureIDS. A missing key gives null, and Convert.ToInt32(null)
                        // returns 0.
                        pointOfMeasureDynamicResult.PointOfMeasureId = Convert.ToInt32(PointOfMeasureIDS[Convert.ToInt32(pointOfMeasureDynamicResult.PointOfMeasureId)]);
                        Int32? PointOfMeasureDynamicId = CreateMeasurementNodeFromPointOfMeasureDynamic(pointOfMeasureDynamicResult, sensorsParameters340List, Trans);
						// Hashtable.Add throws ArgumentException if the same dynamic id is already
						// a key, for example when one id appears in two separate runs of the list.
						PointOfMeasureDynamicIDS.Add(pointOfMeasureDynamicResult.PointOfMeasureDynamicId, PointOfMeasureDynamicId);
					}
					else
					{
                        // Values already collected are copied onto the next row of the same group,
                        // so the group's last row ends up holding all of them. If two rows set the
                        // same field, the earlier value wins because it is copied over the later
                        // one.
                        if (pointOfMeasureDynamicResult.Samplerate.HasValue)
                            next_pointOfMeasureDynamicResult.Samplerate = pointOfMeasureDynamicResult.Samplerate;
                        if (pointOfMeasureDynamicResult.Sensivity.HasValue)
                            next_pointOfMeasureDynamicResult.Sensivity = pointOfMeasureDynamicResult.Sensivity;
                        if (pointOfMeasureDynamicResult.Volume.HasValue)
                            next_pointOfMeasureDynamicResult.Volume = pointOfMeasureDynamicResult.Volume;
                        if (pointOfMeasureDynamicResult.RecordTime.HasValue)
                            next_pointOfMeasureDynamicResult.RecordTime = pointOfMeasureDynamicResult.RecordTime;
                        if (pointOfMeasureDynamicResult.Mixer.HasValue)
                            next_pointOfMeasureDynamicResult.Mixer = pointOfMeasureDynamicResult.Mixer;
                        if (pointOfMeasureDynamicResult.Filter.HasValue)
                            next_pointOfMeasureDynamicResult.Filter = pointOfMeasureDynamicResult.Filter;
					}
					// The current row moves forward so the next pass compares against it and
					// carries its values on.
					pointOfMeasureDynamicResult = next_pointOfMeasureDynamicResult;
				}

                // A single-row list never enters the loop, so next is still null; pointing it at
                // the only row lets the block below save that row.
                if (next_pointOfMeasureDynamicResult == null)
                    next_pointOfMeasureDynamicResult = pointOfMeasureDynamicResult;

                // After the loop both variables refer to the same last row, so this block always
                // saves the final group, and the copies below assign that row's values to itself.
                if (next_pointOfMeasureDynamicResult.PointOfMeasureDynamicId == pointOfMeasureDynamicResult.PointOfMeasureDynamicId)
                {
                    if (pointOfMeasureDynamicResult.Samplerate.HasValue)
                        next_pointOfMeasureDynamicResult.Samplerate = pointOfMeasureDynamicResult.Samplerate;
                    if (pointOfMeasureDynamicResult.Sensivity.HasValue)
                        next_pointOfMeasureDynamicResult.Sensivity = pointOfMeasureDynamicResult.Sensivity;
                    if (pointOfMeasureDynamicResult.Volume.HasValue)
                        next_pointOfMeasureDynamicResult.Volume = pointOfMeasureDynamicResult.Volume;
                    if (pointOfMeasureDynamicResult.RecordTime.HasValue)
                        next_pointOfMeasureDynamicResult.RecordTime = pointOfMeasureDynamicResult.RecordTime;
                    if (pointOfMeasureDynamicResult.Mixer.HasValue)
                        next_pointOfMeasureDynamicResult.Mixer = pointOfMeasureDynamicResult.Mixer;
                    if (pointOfMeasureDynamicResult.Filter.HasValue)
                        next_pointOfMeasureDynamicResult.Filter = pointOfMeasureDynamicResult.Filter;

                    next_pointOfMeasureDynamicResult.PointOfMeasureId = Convert.ToInt32(PointOfMeasureIDS[Convert.ToInt32(next_pointOfMeasureDynamicResult.PointOfMeasureId)]);
					Int32? PointOfMeasureDynamicId = CreateMeasurementNodeFromPointOfMeasureDynamic(next_pointOfMeasureDynamicResult, sensorsParameters340List, Trans);
					PointOfMeasureDynamicIDS.Add(next_pointOfMeasureDynamicResult.PointOfMeasureDynamicId, PointOfMeasureDynamicId);
				}

				oDateEnd = DateTime.Now;
				Log.Instance.LogMsg("GetTreeNodes - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
				return listResult;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Same grouping walk as the dynamic merge, but without carrying values forward: each
		/// consecutive run of one PointOfMeasureStaticId creates one node. Old static id to new id
		/// (or null) is recorded in PointOfMeasureStaticIDS, and a repeated key makes Hashtable.Add
		/// throw. The returned list is always empty.
		/// </summary>
		public List<NodeBase> MergeMeasurementNodesFromPointOfMeasuresStaticFrom340(List<PointOfMeasureStaticResult> pointOfMeasureStaticResultList, Hashtable PointOfMeasureIDS, Hashtable PointOfMeasureStaticIDS, IDbTransaction Trans)
		{
			List<NodeBase> listResult = new List<NodeBase>();
			DateTime oDateStart = DateTime.Now;
			DateTime oDateEnd = DateTime.Now;
			PointOfMeasureStaticResult pointOfMeasureStaticResult = null;
            PointOfMeasureStaticResult next_pointOfMeasureStaticResult = null;
			Int32 i = 0;
			try
			{
				if (pointOfMeasureStaticResultList.Count == 0)
				{
					return listResult;
				}
				List<SensorsParameters340> sensorsParameters340List = SensorsParameters340BusinessLogic.GetSensorsParametersList();
				pointOfMeasureStaticResult = pointOfMeasureStaticResultList[i];
				i++;
                for (; i < pointOfMeasureStaticResultList.Count; i++)
                {
                    next_pointOfMeasureStaticResult = pointOfMeasureStaticResultList[i];
                    if (next_pointOfMeasureStaticResult.PointOfMeasureStaticId != pointOfMeasureStaticResult.PointOfMeasureStaticId)
                    {
						// A point-of-measure id missing from PointOfMeasureIDS is converted from
						// null to 0 before the node is created.
						pointOfMeasureStaticResult.PointOfMeasureId = Convert.ToInt32(PointOfMeasureIDS[Convert.ToInt32(pointOfMeasureStaticResult.PointOfMeasureId)]);
                        Int32? PointOfMeasureStaticId = CreateMeasurementNodeFromPointOfMeasureStatic(pointOfMeasureStaticResult, sensorsParameters340List, Trans);
						PointOfMeasureStaticIDS.Add(pointOfMeasureStaticResult.PointOfMeasureStaticId, PointOfMeasureStaticId);
					}
					pointOfMeasureStaticResult = next_pointOfMeasureStaticResult;
				}

                // Handles the single-row case the same way as the dynamic merge; with more rows,
                // both variables already point to the last row here.
                if (next_pointOfMeasureStaticResult == null)
                    next_pointOfMeasureStaticResult = pointOfMeasureStaticResult;

                if (next_pointOfMeasureStaticResult.PointOfMeasureStaticId == pointOfMeasureStaticResult.PointOfMeasureStaticId)
                {
                    next_pointOfMeasureStaticResult.PointOfMeasureId = Convert.ToInt32(PointOfMeasureIDS[Convert.ToInt32(next_pointOfMeasureStaticResult.PointOfMeasureId)]);
					Int32? PointOfMeasureStaticId = CreateMeasurementNodeFromPointOfMeasureStatic(next_pointOfMeasureStaticResult, sensorsParameters340List, Trans);
					PointOfMeasureStaticIDS.Add(next_pointOfMeasureStaticResult.PointOfMeasureStaticId, PointOfMeasureStaticId);
				}

				oDateEnd = DateTime.Now;
				Log.Instance.LogMsg("GetTreeNodes - duration : " + (oDateEnd - oDateStart).Milliseconds.ToString(), Log.Level.Verbose);
				return listResult;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Finds the one SensorsParameters340 entry that matches the result's hard id, sample rate,
		/// mixer and filter, where the filter may match either FilterDisplay or Filter. If it finds
		/// one, it saves a category under the remapped point of measure and returns the new id. It
		/// returns null and saves nothing when no entry matches. SingleOrDefault throws
		/// InvalidOperationException when more than one entry matches.
		/// </summary>
		Int32? CreateMeasurementNodeFromPointOfMeasureDynamic(PointOfMeasureDynamicResult pointOfMeasureDynamicresult, List<SensorsParameters340> sensorsParameters340List, IDbTransaction Trans)
		{
			String ConfigName = string.Empty;
			Int32? Id = null;
			SensorsParameters340 sensorsParameters340 = null;

			// For hard id "0x31" the result's mixer is ignored, and only entries whose Mixer is
			// null can match.
			if (pointOfMeasureDynamicresult.HardId != "0x31")
				sensorsParameters340 = sensorsParameters340List.Where(sensorParameters340 =>
																	sensorParameters340.SensorHardId == pointOfMeasureDynamicresult.HardId &&
																	sensorParameters340.SampleRate == pointOfMeasureDynamicresult.Samplerate &&
																	sensorParameters340.Mixer == pointOfMeasureDynamicresult.Mixer &&
																	((sensorParameters340.FilterDisplay == pointOfMeasureDynamicresult.Filter) || (sensorParameters340.Filter == pointOfMeasureDynamicresult.Filter))
																).SingleOrDefault();
			else
				sensorsParameters340 = sensorsParameters340List.Where(sensorParameters340 =>
																	sensorParameters340.SensorHardId == pointOfMeasureDynamicresult.HardId &&
																	sensorParameters340.SampleRate == pointOfMeasureDynamicresult.Samplerate &&
																	sensorParameters340.Mixer == null &&
																	((sensorParameters340.FilterDisplay == pointOfMeasureDynamicresult.Filter) || (sensorParameters340.Filter == pointOfMeasureDynamicresult.Filter))
																).SingleOrDefault();
			if (sensorsParameters340 != null)
			{
				NodeBusinessLogic NODE_BL = new NodeBusinessLogic();
				// The entry's ConfigName, SoftId and Filter are saved, not the raw Filter read
				// from the database. A value that matched through FilterDisplay is therefore
				// stored as the entry's Filter, while sample rate, mixer, record time, sensitivity
				// and volume come from the result.
				Id = NODE_BL.SaveCategoryAndRetrieveID(sensorsParameters340.ConfigName, Convert.ToInt32(pointOfMeasureDynamicresult.PointOfMeasureId), sensorsParameters340.SoftId, pointOfMeasureDynamicresult.Samplerate, null, sensorsParameters340.Filter, pointOfMeasureDynamicresult.Mixer, null, pointOfMeasureDynamicresult.RecordTime, pointOfMeasureDynamicresult.Sensivity, pointOfMeasureDynamicresult.Volume, null, null, null, false, null, null, null, Trans);
			}
			return Id;
		}

		/// <summary>
		/// Matches sensor parameters by hard id only and saves a category with just the config
		/// name, soft id and filter, under the transaction passed in. It returns null when no entry
		/// has this hard id, and SingleOrDefault throws InvalidOperationException if several
		/// entries share it.
		/// </summary>
		Int32? CreateMeasurementNodeFromPointOfMeasureStatic(PointOfMeasureStaticResult pointOfMeasureStaticresult, List<SensorsParameters340> sensorsParameters340List, IDbTransaction Trans)
		{
			String ConfigName = string.Empty;
			Int32? Id = null;
			SensorsParameters340 sensorsParameters340 = sensorsParameters340List.Where(sensorParameters340 =>
																					sensorParameters340.SensorHardId == pointOfMeasureStaticresult.HardId
																				).SingleOrDefault();
			if (sensorsParameters340 != null)
			{
				NodeBusinessLogic NODE_BL = new NodeBusinessLogic();
				// Every value that is specific to a dynamic point is passed as null, so only the
				// remapped point-of-measure id, ConfigName, SoftId and Filter define the saved
				// category.
				Id = NODE_BL.SaveCategoryAndRetrieveID(sensorsParameters340.ConfigName, Convert.ToInt32(pointOfMeasureStaticresult.PointOfMeasureId), sensorsParameters340.SoftId, null, null, sensorsParameters340.Filter, null, null, null, null, null, null, null, null, false, null, null, null, Trans);
			}
			return Id;
		}

		#endregion Synchronize 3.40
	}
}
