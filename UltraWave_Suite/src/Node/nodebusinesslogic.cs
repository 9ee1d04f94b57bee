/*
 * Business layer for the node tree, which holds databases, tree nodes and measurement categories;
 * nearly all storage work is handed to the single NodeDataAccess held in _DataAccess. Each public
 * save, update or delete first sets _CurrentMode and then runs ValidateNodeData. That method shows
 * a warning box on failure and passes the mode to the data layer's duplicate-name check, so the
 * mode must be set before validation. Categories are built by CreateCategory, which copies caller
 * settings and fills any still-null settings with defaults chosen by sensor group and SoftID. Read
 * helpers work over the static TreeNodes hashtable kept in NodeDataAccess, which
 * LoadDefaultDatabase fills. Process-wide state is shared through BLShared: the current database
 * ID, the rescue database ID and the UI culture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Linq;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.BackupRestore;
using UltraWave_Suite.Database;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Views.Node;
using UltraWave_Suite.Views.TreeView;
using DatabaseView = UltraWave_Suite.Views.Node.DatabaseView;

namespace UltraWave_Suite.Node
{
	public partial class NodeBusinessLogic
	{
		#region Members
		/// <summary>
		/// Looks up the captions and texts for the message boxes by key ("String45", "String46" and
		/// so on) in BLShared.CurrentUICulture on every call, so a change of UI culture shows up in
		/// the next message without rebuilding this object.
		/// </summary>
		private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.Node.NodeStrings", Assembly.GetExecutingAssembly());
        
		/// <summary>
		/// One data-access object per business-logic instance. Its NodeCounter and
		/// NodeCounterDelegate are per-instance state, so reset and set them on the same
		/// NodeBusinessLogic that runs the save or retrieval. The static methods below create their
		/// own NodeDataAccess instead.
		/// </summary>
		private NodeDataAccess _DataAccess = new NodeDataAccess();
        
		#region Types
        /// <summary>
        /// Unit of a category's measurement interval. GetNextMeasurementDate maps Hour, Day, Week
        /// and Month to the matching Calendar add call; None, or any other value, gives an empty
        /// string.
        /// </summary>
        public enum CategoryIntervels
		{
			Hour = 0,
			Day,
			Week,
			Month,
			None
		}

		/// <summary>
		/// Kinds of node that can sit under a tree node: another tree node or a measurement
		/// category.
		/// </summary>
		public enum ChildNodeTypes
		{
			TreeNode = 0,
			Category,
			None
		}

		/// <summary>
		/// Passed unchanged to the data layer by PasteNode to say whether the source node is copied
		/// or moved.
		/// </summary>
		public enum CopyTypes
		{
			Copy = 0,
			Cut,
			None
		}

		public enum NodeOptions
		{
			NoImages = 0,
			NoAlarms,
			NoImagesNoAlarms,
			NoAlarmLevelInd,
			PreserveID
		}

		/// <summary>
		/// Editing modes of the node screen.
		/// </summary>
		public enum NodeUIModes
		{
			BasicUI = 0,
			OpenUI,
		}

		/// <summary>
		/// Where a pasted node goes relative to the target; passed unchanged to the data layer by
		/// PasteNode.
		/// </summary>
		public enum PasteTypes
		{
			PasteAbove,
			PasteBelow,
            Default
		}

		/// <summary>
		/// Named periods for to-do lists, from the current or next week to the current or next
		/// month.
		/// </summary>
		public enum ToDOPeriods
		{
			Current_Week,
			Next_Week,
			Current_Month,
			Next_Month
		}

		/// <summary>
		/// Node kinds this class branches on. RetrieveFullPath stops climbing at Database,
		/// ValidateNodeData skips the duplicate-name check for Category, and UpdateNode persists
		/// only TreeNode and Category.
		/// </summary>
		public enum TreeNodeTypes
		{
			Database = 0,
			TreeNode,
			Category,
			None
		}

        /// <summary>
        /// Node kinds of the structure that the 340 import methods read, from plant down to dynamic
        /// and static points of measure.
        /// </summary>
        public enum TreeNodeTypes340
        {
            None = 0,
            Plant,
            Location,
            Asset,
            PointOfMeasure,
            PointOfMeasureDynamic,
            PointOfMeasureStatic
        }
		#endregion

		#region Members
		/// <summary>
		/// Mode that ValidateNodeData passes to NodeNameExsits, so the duplicate-name check depends
		/// on whether the node is new or edited. Every public save or update sets it right before
		/// it validates. Otherwise a value left over from an earlier call would steer the check.
		/// </summary>
		private BLShared.UIModes _CurrentMode;
		/// <summary>
		/// Backing field of SurveyRefershNeeded, which exposes it read-only.
		/// </summary>
		private bool _SurveyRefersh;
		/// <summary>
		/// Shared by all instances. While false, each LoadDefaultDatabase looks up the rescue
		/// database again. While true, the lookup runs only when the connection schema has changed
		/// from the one the caller passed, and that run sets the flag back to false.
		/// </summary>
		public static bool IsRescueDBLoaded = false;
		#endregion
		#endregion
		#region Construction
		/// <summary>
		/// New instances start in NewEntry mode, so a validation before any mode is set runs as a
		/// new-entry check.
		/// </summary>
		public NodeBusinessLogic()
		{
			// Defaults
			_CurrentMode = BLShared.UIModes.NewEntry;
		}
		#endregion
		#region Methods
		#region Node
		/// <summary>
		/// Asks the data layer to create its database objects. Returns true on success; on failure
		/// the exception is thrown on, so false is never returned.
		/// </summary>
		public bool InitializeNode()
		{
			try
			{
				this._DataAccess.CreateDatabaseObjects();
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public bool SurveyRefershNeeded
		{
			// Reports the _SurveyRefersh flag to callers that decide whether a survey view must be
			// rebuilt.
			get { return _SurveyRefersh; }
		}

		#region structure validation

		/// <summary>
		/// Cleans the names of every tree node in every database. Databases are loaded without
		/// icons. For each one, the IDs of the nodes under it are gathered and those nodes loaded,
		/// each is cleaned by ValidateTreeNodeName, and only the ones it changed are written back
		/// inside the current database transaction. Any error comes back as a GARRALIAException
		/// that names this method.
		/// </summary>
		private static void Validate_TreeNode_Names_2009Sept16()
		{
			try
			{
				NodeDataAccess dataAccess = new NodeDataAccess();
				List<DatabaseNode> dbList = dataAccess.GetDatabases(false);
				for (int dbIndex = 0; dbIndex < dbList.Count; ++dbIndex)
				{
					// Node IDs come back as strings and are passed to GetTreeNodes as an array, so
					// every node under this database is loaded in one call.
					List<string> nodeIdList = dataAccess.GetNodeIDs(Convert.ToInt32(dbList[dbIndex].NodeID));
					List<TreeNode> nodeList = dataAccess.GetTreeNodes(nodeIdList.ToArray());
					for (int nodeIndex = 0; nodeIndex < nodeList.Count; ++nodeIndex)
					{
						// ValidateTreeNodeName has already rewritten the names on the object, so
						// the same object is saved. Nodes it left untouched are not written, which
						// keeps the number of updates down to the changed ones.
						if (ValidateTreeNodeName(nodeList[nodeIndex]))
							dataAccess.UpdateTreeNode(nodeList[nodeIndex], DAShared.GetDatabase().CurrentTransaction, false);
					}
				}
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "Validate_TreeNode_Names_2009Sept16()");
			}

		}
		#endregion structure validation

		/// <summary>
		/// Runs one schema or data step for the version the caller names. The tree-node name
		/// cleanup runs here in the business layer; every other version is handed to
		/// NodeDataAccess.VersionUpdate and its result returned. Failures are wrapped in
		/// GARRALIAException.
		/// </summary>
		public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
		{
			try
			{
				// Only this one version value is handled here; the early return keeps the data
				// layer from also being called for it.
				if (CurrentVersion == BLShared.UASVersions.Validate_TreeNode_Names_2009Sept16)
				{
					Validate_TreeNode_Names_2009Sept16();
					return true;
				}
				NodeDataAccess dataAccess = new NodeDataAccess();
				return dataAccess.VersionUpdate(CurrentVersion);
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
			}
		}

		public bool IsNodeNameExsits(NodeBase node, BLShared.UIModes mode)
		{
			// Asks the data layer whether the node's name is already used, under the given mode
			// rather than _CurrentMode.
			return this._DataAccess.NodeNameExsits(node, mode);
		}

		public bool IsNodeNameExists(NodeBase node, int targetNodeId, BLShared.UIModes mode)
		{
			// Same check as above, but within the given target node, as used before placing a node
			// under a new parent.
			return this._DataAccess.NodeNameExists(node, targetNodeId, mode);
		}

		/// <summary>
		/// Checks a node before it is saved and shows a warning box on the first failing rule, so
		/// it needs the UI thread. Rules run as one else-if chain: an empty or null name fails for
		/// every type; then a name the data layer reports as taken fails for any non-category; then
		/// tree-node names are cleaned in place; then a category fails if another category under
		/// the same parent already uses its sensor. Returns false when a rule failed and true
		/// otherwise.
		/// </summary>
		private bool ValidateNodeData(NodeBase CurrentNode)
		{
			bool ValidationPassed = true;

			// Applies to databases too, which is why SaveDatabase and RetrieveRescueNodeID go
			// through this method.
			if (CurrentNode.NodeName == null || CurrentNode.NodeName == string.Empty)
			{
				// The message starts with the enum name of the node type (for example "TreeNode"),
				// followed by the localized text.
				MessageBox.Show(CurrentNode.TreeNodeType.ToString() + this._ResManager.GetString("String45", BLShared.CurrentUICulture), this._ResManager.GetString("String46", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				ValidationPassed = false;
			}
			else if (CurrentNode.TreeNodeType != TreeNodeTypes.Category && _DataAccess.NodeNameExsits(CurrentNode, _CurrentMode))
			{
				// Categories skip the name check, so two categories may share a name; they are
				// kept apart by sensor in the branch below instead.
				MessageBox.Show(CurrentNode.TreeNodeType.ToString() + this._ResManager.GetString("String47", BLShared.CurrentUICulture), this._ResManager.GetString("String48", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				ValidationPassed = false;
			}
			else if (CurrentNode.TreeNodeType == TreeNodeTypes.TreeNode)
			{
                // Cleaning happens in place, so the node saved afterwards carries the cleaned
                // names. This branch never fails validation.
                ValidateTreeNodeName(CurrentNode as TreeNode);
			}
			else if (CurrentNode.TreeNodeType == TreeNodeTypes.Category)
			{
				// The cast gives null for a node whose type says Category but which is not a
				// MeasurementNode, and such a node passes without the sensor check.
				MeasurementNode category = CurrentNode as MeasurementNode;
				// check category name duplication
				if (category != null)
				{
					// Finds a category under the same parent that uses the same sensor SoftID.
					// ParentID must have a value, because .Value on an empty nullable throws
					// InvalidOperationException.
					int? IdOfCategory = _DataAccess.IsCategoryExists(category.ParentID.Value, category.CategoryDetail.CategorySensor.SoftID);
					if (IdOfCategory != null)
					{
						// A match with the node's own ID means an edit found its own stored
						// record, so edits pass. For example, editing category 12 and getting 12
						// back passes; a new category with NodeID null getting 12 back fails,
						// since null differs from 12.
						if (IdOfCategory != CurrentNode.NodeID)
						{
							MessageBox.Show(this._ResManager.GetString("String49", BLShared.CurrentUICulture), this._ResManager.GetString("String50", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							ValidationPassed = false;
						}
					}
				}
			}

			if (CurrentNode.TreeNodeType == TreeNodeTypes.TreeNode && ValidationPassed)
			{
				List<string> refreshNodeIds = new List<string>();
				refreshNodeIds.Add(CurrentNode.ParentID.ToString());
			}

			// True only when no branch above set the flag to false.
			return ValidationPassed;
		}

        /// <summary>
        /// Variant of ValidateNodeData for nodes brought over from the 340 structure. It has the
        /// same empty-name, tree-node cleaning and category-sensor rules, but no duplicate-name
        /// check, so _CurrentMode and the stored names are not consulted. Imported siblings may
        /// therefore share a name.
        /// </summary>
        private bool ValidateNodeData340(NodeBase CurrentNode)
        {
            bool ValidationPassed = true;

            if (CurrentNode.NodeName == null || CurrentNode.NodeName == string.Empty)
            {
                MessageBox.Show(CurrentNode.TreeNodeType.ToString() + this._ResManager.GetString("String45", BLShared.CurrentUICulture), this._ResManager.GetString("String46", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ValidationPassed = false;
            }
            else if (CurrentNode.TreeNodeType == TreeNodeTypes.TreeNode)
            {
                ValidateTreeNodeName(CurrentNode as TreeNode);
            }
            else if (CurrentNode.TreeNodeType == TreeNodeTypes.Category)
            {
                MeasurementNode category = CurrentNode as MeasurementNode;
                // check category name duplication
                if (category != null)
                {
                    int? IdOfCategory = _DataAccess.IsCategoryExists(category.ParentID.Value, category.CategoryDetail.CategorySensor.SoftID);
                    if (IdOfCategory != null)
                    {
                        if (IdOfCategory != CurrentNode.NodeID)
                        {
                            MessageBox.Show(this._ResManager.GetString("String49", BLShared.CurrentUICulture), this._ResManager.GetString("String50", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ValidationPassed = false;
                        }
                    }
                }
            }

            if (CurrentNode.TreeNodeType == TreeNodeTypes.TreeNode && ValidationPassed)
            {
                List<string> refreshNodeIds = new List<string>();
                refreshNodeIds.Add(CurrentNode.ParentID.ToString());
            }

            return ValidationPassed;
        }


        //Gets the hash table of tree nodes
        public static Hashtable TreeNodes
        {
            // Shared cache of the loaded tree, owned by NodeDataAccess. The lookups below index it
            // by integer node ID and expect NodeBaseView or CategoryView values.
            // LoadDefaultDatabase rebuilds it and FillNodeList adds a subtree to it.
            get { return NodeDataAccess.TreeNodes; }
        }

        public static bool TreeNodeListChanged
        {
            // Passes straight through to the static flag in NodeDataAccess, so every reader and
            // writer sees one shared value.
            get { return NodeDataAccess.TreeNodeListChanged; }
            set { NodeDataAccess.TreeNodeListChanged = value; }
        }

        public static List<CategoryView> CategoryViews
        {

            // Category views held by NodeDataAccess; RetrieveCategories() returns this same list
            // object.
            get { return NodeDataAccess.CategoryViews; }
        }
				
		// Load the default database
		// TreeList of Side Tree managed by Presentation layer will be loaded with key/value pairs
		// from a Hashtable containing NodeBase object(s) managed by the Business layer
		public void LoadDefaultDatabase(string initialSchema)
		{
			// Sets BLShared.CurrentDatabaseID to the stored default, refreshes
			// BLShared.RescueDatabaseID according to IsRescueDBLoaded and the schema, then
			// rebuilds the TreeNodes cache for the current database. The build is timed and logged
			// at Verbose level. Callers pass the schema that was current before their own work,
			// which lets this method notice when a restore or a schema switch made the rescue ID
			// stale. Any failure is wrapped in GARRALIAException.
			try
			{
				// Set before the cache is built, because CreateNodeList below reads
				// BLShared.CurrentDatabaseID.
				BLShared.CurrentDatabaseID = this._DataAccess.GetDefaultDatabaseID();

                if (!IsRescueDBLoaded)
                {
                    // Get rescue database ID
                    BLShared.RescueDatabaseID = null;
                    // Looks up the rescue database by its fixed name. If it does not exist the ID
                    // stays null, and RetrieveRescueNodeID creates the database when it is first
                    // asked for.
                    DatabaseNode rescueDatabase = this._DataAccess.GetDatabase(BLShared.RescueDatabaseName);
                    if (rescueDatabase != null)
                        BLShared.RescueDatabaseID = rescueDatabase.NodeID;
                }
                else if (initialSchema != null && initialSchema != DAShared.ConnectionSettings.Schema)
                {
                    // The schema changed since the caller started, so the rescue ID found under
                    // the old schema is dropped, looked up again in the new one, and the loaded
                    // flag is cleared. A null initialSchema never takes this branch.
                    IsRescueDBLoaded = false;
                    // Get rescue database ID
                    BLShared.RescueDatabaseID = null;
                    DatabaseNode rescueDatabase = this._DataAccess.GetDatabase(BLShared.RescueDatabaseName);
                    if (rescueDatabase != null)
                        BLShared.RescueDatabaseID = rescueDatabase.NodeID;
                }


				// Wall-clock start time, taken just before the cache rebuild so only that step is
				// measured.
				DateTime startTime = DateTime.Now;
				
				//Populate Hash table with Node objects
				this._DataAccess.CreateNodeList(BLShared.CurrentDatabaseID);
				
				// Seconds as a double; for example a start at 10:00:00.000 and an end at
				// 10:00:01.250 log 1.25.
				double timeSpent = DateTime.Now.Subtract(startTime).TotalSeconds;
				
				Log.Instance.LogMsg("Time spent to CreateNodeList(BLShared.CurrentDatabaseID): " + timeSpent.ToString() + " sec", Log.Level.Verbose);
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "LoadDefaultDatabase()");
			}
		}

		/// <summary>
		/// Loads the whole subtree under NodeID from storage and has the data layer add it into the
		/// shared TreeNodes cache.
		/// </summary>
		public void FillNodeList(int NodeID)
		{
			NodeBase node = this._DataAccess.GetEntireNode(NodeID);

			this._DataAccess.FillNodeList(node, TreeNodes);
		}

		/// <summary>
		/// Creates a database node with order 0 and an empty NodeName170 in NewEntry mode. Because
		/// of the &amp;&amp; short-circuit, nothing is saved when validation fails; the warning box
		/// has already been shown and false is returned.
		/// </summary>
		public bool SaveDatabase(string DatabaseName, SystemImage.SysImage DatabaseIcon)
		{
			_CurrentMode = BLShared.UIModes.NewEntry;
			DatabaseNode db = new DatabaseNode();
			db.NodeName = DatabaseName;
            db.NodeOrder = 0;
            db.NodeName170 = string.Empty;
			db.DatabaseIcon = DatabaseIcon;
            return ValidateNodeData(db) && this._DataAccess.SaveDatabase(db);
		}

		/// <summary>
		/// Saves a database together with everything under it.
		/// </summary>
		public bool SaveEntireDatabase(DatabaseNode CurrentDatabase)
		{
			return this._DataAccess.SaveEntireNode(CurrentDatabase);
		}

		/// <summary>
		/// Resets the data layer's NodeCounter to 0 first, so the counter and any
		/// NodeCounterDelegate report only this save. CatCount is passed by ref and comes back from
		/// the data layer's SaveEntireNode.
		/// </summary>
		public bool SaveEntireDatabase(DatabaseNode CurrentDatabase, bool SaveWithIcons, 
			bool PreserveID, ref int CatCount)
		{
			this._DataAccess.NodeCounter = 0;
			return this._DataAccess.SaveEntireNode(CurrentDatabase, SaveWithIcons, PreserveID, ref CatCount);
		}

		/// <summary>
		/// Same build and validation as SaveDatabase, but returns the stored node as the data layer
		/// gives it back, or null when validation failed.
		/// </summary>
		public DatabaseNode SaveAndRetrieveDatabase(string DatabaseName, SystemImage.SysImage DatabaseIcon)
		{
			_CurrentMode = BLShared.UIModes.NewEntry;
			DatabaseNode db = new DatabaseNode();
			db.NodeName = DatabaseName;
			db.NodeOrder = 0;
			db.NodeName170 = string.Empty;
			db.DatabaseIcon = DatabaseIcon;

			if (ValidateNodeData(db))
			{
				return this._DataAccess.SaveAndGetDatabase(db);
			}
			return null;
		}

		/// <summary>
		/// Rebuilds the tree cache for the default database. The current schema is passed as
		/// initialSchema, so the schema-change branch of LoadDefaultDatabase does not fire, and the
		/// rescue ID is looked up again only while IsRescueDBLoaded is false. Returns true, or
		/// throws GARRALIAException.
		/// </summary>
		public bool ReloadDefaultDatabase(bool IncludeMeasurements)
		{
			try
			{
				// Reset Measurement Views first which will allow loading
				// in Measurement Screen if user previously logged and went
				// back to the Node Screen later which will refresh the Side Tree
				// with latest data.
				if (IncludeMeasurements)
				{
					// Measurement views are reset before the tree is rebuilt, so the measurement
					// screen loads its views again the next time it opens.
					MeasurementBusinessLogic.ResetMeasurementViews();
				}

                // get current schema
                string initialSchema = DAShared.ConnectionSettings.Schema;
				
				this.LoadDefaultDatabase(initialSchema);

				return true;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "ReloadDefaultDatabase(bool IncludeMeasurements)");
			}
		}

		/// <summary>
		/// Stores DatabaseID as the default in the settings. On success it resets measurement views
		/// and reloads the tree, which makes it the current database; if the data layer reports
		/// failure it returns false and nothing is reloaded. Exceptions are wrapped in
		/// GARRALIAException.
		/// </summary>
		public bool SetDefaultDatabase(int DatabaseID, string initialSchema)
		{
			try
			{
				bool Success = false;

				//Save Default Database ID in Settings table
				if (this._DataAccess.SetDefaultDatabaseID(DatabaseID))
				{
					// Reset Measurement Views first which will allow loading
					// in Measurement Screen if user previously logged and went
					// back to the Node Screen later which will refresh the Side Tree
					// with latest data.
					MeasurementBusinessLogic.ResetMeasurementViews();
					LoadDefaultDatabase(initialSchema);
					Success = true;
				}
				return Success;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "SetDefaultDatabase(int DatabaseID)");
			}
		}

		/// <summary>
		/// Renames a database and changes its icon in EditEntry mode, so the duplicate check sees
		/// an edit of an existing record. The node comes from the persistence cache by Guid.
		/// Returns false when the Guid is not found, when validation fails, or when the data layer
		/// reports failure.
		/// </summary>
		public bool UpdateDatabase(Guid uid, int DatabaseID, string DatabaseName, SystemImage.SysImage DatabaseIcon)
		{
			Boolean Result = false;

			_CurrentMode = BLShared.UIModes.EditEntry;
            // The result is cast to DatabaseNode; an object of another type under this Guid would
            // throw InvalidCastException.
            DatabaseNode db = (DatabaseNode)PersistenceFacade.GetInstance.Get(uid, DatabaseNode.className);
			if (db != null)
			{
				db.NodeName = DatabaseName;
				db.NodeName170 = string.Empty;
				db.DatabaseIcon = DatabaseIcon;

				if (ValidateNodeData(db))
				{
					if (this._DataAccess.UpdateDatabase(db))
					{
						Result = true;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// ID of the node above all databases, read from the data layer.
		/// </summary>
		public int RootParentID()
		{
			return _DataAccess.GetRootParentID();
		}
		/// <summary>
		/// Guid of that same root node.
		/// </summary>
		public Guid RootGuid()
		{
			return _DataAccess.GetRootGuid();
		}

		/// <summary>
		/// Deletes a node with no confirmation and returns the data layer's result. The DeleteEntry
		/// mode stays set for whichever validation runs next on this instance. DeleteDatabase and
		/// DeleteTreeNode ask the user before they call this.
		/// </summary>
		public bool DeleteNode(int NodeID)
		{
			bool Result = false;

			_CurrentMode = BLShared.UIModes.DeleteEntry;
           
			if (this._DataAccess.DeleteNode(NodeID))
			{
				Result = true;
			}

			return Result;
		}

		/// <summary>
		/// Deletes a database after a Yes/No question and returns true only when the user agreed
		/// and the delete succeeded. When the deleted database was the current one, the
		/// default-database setting is set to an empty value and reloaded, the current ID is
		/// cleared, and the tree is rebuilt. This order makes LoadDefaultDatabase read the cleared
		/// default rather than the deleted ID.
		/// </summary>
		public bool DeleteDatabase(int DatabaseID)
		{
			Boolean Result = false;

			if (MessageBox.Show(this._ResManager.GetString("String53", BLShared.CurrentUICulture), this._ResManager.GetString("String54", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if (this.DeleteNode(DatabaseID))
				{
					// Checked for null first, because without a current database there is nothing
					// to compare.
					if (BLShared.CurrentDatabaseID != null && DatabaseID == Convert.ToInt32(BLShared.CurrentDatabaseID))
					{
						// Writes an empty DatabaseID under Default_Settings and reloads the
						// settings, so the application no longer points at the deleted database.
						SysConfigBusinessLogic sysConfig = new SysConfigBusinessLogic();
						SysConfig DefaultDatabaseSysConfig = new SysConfig(SysConfigBusinessLogic.SysConfigTypes.Default_Settings,
							SysConfigBusinessLogic.DefaultSettings.DatabaseID, string.Empty);
						sysConfig.UpdateSystemSetting(DefaultDatabaseSysConfig);
						sysConfig.ReloadDefaultSettings();
						BLShared.CurrentDatabaseID = null;

                        // get current schema
                        string initialSchema = DAShared.ConnectionSettings.Schema;
						
						// Rebuilds the cache with the cleared default, so the side tree no longer
						// lists the deleted database's nodes.
						LoadDefaultDatabase(initialSchema);
					}
					Result = true;
				}
			}
			return Result;
		}
		#endregion
		#region Tree Node
		/// <summary>
		/// Creates a tree node through SaveAndRetrieveTreeNode and returns only its new ID, or null
		/// when validation failed. Exceptions are thrown on with their stack unchanged.
		/// </summary>
		public int? SaveTreeNode(int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name, List<SystemImage.SysImage> TreeNodeIcons, SystemImage.SysImage NavigationImage)
		{
			int? NodeID = null;

            try
            {
                _CurrentMode = BLShared.UIModes.NewEntry;			
                TreeNode tn = SaveAndRetrieveTreeNode(TreeNodeParentID,
                    TreeNodeName, GARRALIA170Name, TreeNodeIcons, NavigationImage);
                if (tn != null)
                {
                    NodeID = tn.NodeID;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return NodeID;
		}

		/// <summary>
		/// Builds a new tree node under the given parent and places it after its last sibling with
		/// GetNextOrderNumber; for example, siblings with orders 0, 1 and 2 would give 3 if the
		/// data layer returns the next free value. It is then validated, which also cleans its
		/// names, and saved.
		/// </summary>
		public TreeNode SaveAndRetrieveTreeNode(int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name, List<SystemImage.SysImage> TreeNodeIcons, SystemImage.SysImage NavigationImage)
		{
            try
            {
                _CurrentMode = BLShared.UIModes.NewEntry;
                TreeNode tn = new TreeNode();
                tn.ParentID = TreeNodeParentID;
                tn.NodeName = TreeNodeName;
                tn.NodeName170 = GARRALIA170Name;
                tn.NodeOrder = this._DataAccess.GetNextOrderNumber(TreeNodeParentID);
                tn.NavigationImage = NavigationImage;
                tn.NodeIcons = TreeNodeIcons;
                return SaveAndRetrieveTreeNode(tn);
            }
            catch (Exception)
            {
                
                throw;
            }
		}
        /// <summary>
        /// Validates and saves an already built tree node, returning the stored node or null when
        /// validation failed. Set _CurrentMode before calling, because this overload does not set
        /// it.
        /// </summary>
        public TreeNode SaveAndRetrieveTreeNode(TreeNode TreeNode)
        {
            if (ValidateNodeData(TreeNode))
                    return this._DataAccess.SaveAndGetTreeNode(TreeNode);
            return null;
        }

        /// <summary>
        /// Returns the rescue database ID and creates that database on first use. If BLShared has
        /// no ID yet, a database with the fixed rescue name is validated in NewEntry mode, saved,
        /// and its ID stored in BLShared for later calls. Null is returned when validation fails,
        /// for example because NodeNameExsits reports the name as taken, or when the save gives
        /// nothing back.
        /// </summary>
        public int? RetrieveRescueNodeID()
        {
            if (!BLShared.RescueDatabaseID.HasValue)
            {
                _CurrentMode = BLShared.UIModes.NewEntry;
                DatabaseNode db = new DatabaseNode();
                db.NodeOrder = 0;
                db.NodeName = BLShared.RescueDatabaseName;
                if (ValidateNodeData(db))
                {
                    DatabaseNode rescueDatabase = this._DataAccess.SaveAndGetDatabase(db);
                    if (rescueDatabase != null)
                        BLShared.RescueDatabaseID = rescueDatabase.NodeID;
                }
            }

            return BLShared.RescueDatabaseID;
        }

        /// <summary>
        /// Finds or creates a tree node by name under a parent inside the caller's transaction. If
        /// a node with that name already exists, its ID is returned with no validation and no save,
        /// so repeated imports reuse it. Otherwise a new node is placed last among its siblings,
        /// validated, and saved; null means validation failed.
        /// </summary>
        public int? SaveTreeNodeAndRetrieveID(int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name, IDbTransaction Trans)
        {
            int? NodeID = null;

            // check node name duplication
            NodeID = this._DataAccess.GetNodeID(TreeNodeName, TreeNodeParentID);
            if (NodeID == null)
            {
                _CurrentMode = BLShared.UIModes.NewEntry;
                TreeNode tn = new TreeNode();

                tn.ParentID = TreeNodeParentID;
                tn.NodeName = TreeNodeName;
                tn.NodeName170 = GARRALIA170Name;
                tn.NodeOrder = this._DataAccess.GetNextOrderNumber(TreeNodeParentID);

                if (ValidateNodeData(tn))
                    NodeID = this._DataAccess.SaveTreeNodeNode(tn, Trans);
            }
            return NodeID;
        }

        /// <summary>
        /// Same as the name-based overload, but the match is by Guid. A new node keeps the supplied
        /// Guid, so a later call with the same uid finds it instead of creating a copy.
        /// </summary>
        public int? SaveTreeNodeAndRetrieveID(Guid uid, int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name, IDbTransaction Trans)
        {
            int? NodeID = null;

            NodeID = this._DataAccess.GetNodeID(uid);
            if (NodeID == null)
            {
                // not found, add new node
                _CurrentMode = BLShared.UIModes.NewEntry;
                TreeNode tn = new TreeNode();

                tn.Guid = uid;
                tn.ParentID = TreeNodeParentID;
                tn.NodeName = TreeNodeName;
                tn.NodeName170 = GARRALIA170Name;
                tn.NodeOrder = this._DataAccess.GetNextOrderNumber(TreeNodeParentID);

                if (ValidateNodeData(tn))
                    NodeID = this._DataAccess.SaveTreeNodeNode(tn, Trans);
            }
            return NodeID;
        }

        /// <summary>
        /// Validates and saves a fully built tree node in the caller's transaction, returning the
        /// new ID or null. Uses whatever _CurrentMode is current, because it does not set it.
        /// </summary>
        public int? SaveTreeNodeAndRetrieveID(TreeNode _TreeNode, IDbTransaction Trans)
        {
            int? NodeID = null;

            if (ValidateNodeData(_TreeNode))
                NodeID = this._DataAccess.SaveTreeNodeNode(_TreeNode, Trans);

            return NodeID;
        }

        /// <summary>
        /// Like the overload above, but validates with ValidateNodeData340, so imported nodes are
        /// not rejected for duplicate names.
        /// </summary>
        public int? SaveTreeNodeAndRetrieveID340(TreeNode _TreeNode, IDbTransaction Trans)
        {
            int? NodeID = null;

            if (ValidateNodeData340(_TreeNode))
                NodeID = this._DataAccess.SaveTreeNodeNode(_TreeNode, Trans);

            return NodeID;
        }
		/// <summary>
		/// Validates any node in EditEntry mode, then stores it through the matching update method.
		/// Only tree nodes and categories are written; a database or other type returns false even
		/// when valid.
		/// </summary>
		public bool UpdateNode(NodeBase node)
		{
			Boolean Result = false;

			this._CurrentMode = BLShared.UIModes.EditEntry;

			if (this.ValidateNodeData(node))
			{
				if (node.TreeNodeType == TreeNodeTypes.TreeNode)
				{
					Result = this._DataAccess.UpdateTreeNode(node as TreeNode);
				}
				else if (node.TreeNodeType == TreeNodeTypes.Category)
				{
					Result = this._DataAccess.UpdateCategory(node as MeasurementNode);
				}
			}
			return Result;
		}

        /// <summary>
        /// Rebuilds a tree node from the caller's values, including its ID, Guid, parent and order,
        /// so the data layer overwrites the stored record. The names are cleaned during validation,
        /// so the stored names may differ from the arguments.
        /// </summary>
        public bool UpdateTreeNode(Guid uid, int TreeNodeID, int TreeNodeParentID, string TreeNodeName, string GARRALIA170Name, List<SystemImage.SysImage> TreeNodeIcons, SystemImage.SysImage NavigationImage, int TreeNodeOrder)
        {
            bool update = false;
            _CurrentMode = BLShared.UIModes.EditEntry;

            TreeNode _node = new TreeNode();
            _node.m_guid = uid;
            _node.NodeID = TreeNodeID;
            _node.ParentID = TreeNodeParentID;
            _node.NodeName = TreeNodeName;
            _node.NodeName170 = GARRALIA170Name;
            _node.NodeOrder = TreeNodeOrder;
            _node.NavigationImage = NavigationImage;
            _node.NodeIcons = TreeNodeIcons;

            if (ValidateNodeData(_node))
                update = this._DataAccess.UpdateTreeNode(_node);

            return update;
        }

		#endregion
		#region Category
		/// <summary>
		/// True when SaveAndRetrieveCategory returned a stored category, false when validation
		/// failed.
		/// </summary>
		private bool SaveCategory(MeasurementNode CurrentCategory)
		{
			if (this.SaveAndRetrieveCategory(CurrentCategory) != null)
				return true;

			return false;
		}

		/// <summary>
		/// Validates the category, which includes the sensor check under the same parent, and
		/// returns the stored node from the data layer, or null when validation failed.
		/// </summary>
		public MeasurementNode SaveAndRetrieveCategory(MeasurementNode CurrentCategory)
		{
			// Defaults
			MeasurementNode category = null;

			if (this.ValidateNodeData(CurrentCategory))
			{
				category = this._DataAccess.SaveAndGetCategory(CurrentCategory);
			}

			return category;
		}

		/// <summary>
		/// Builds an unsaved category and its detail. The ID, Guid, name, parent and order come
		/// from the arguments; a null order puts it after its last sibling. Non-null sensor
		/// settings are copied first. Then one sensor-group branch fills the settings that are
		/// still null, and a SoftID table sets Filter_mk2. Example: an Ultrasound_Basic sensor
		/// "0x020B" with every setting null ends with Samplerate 8, Filter_mk1 30, Recordtime 0,
		/// Mixer_mk1 2, Mixer_mk2 2 and Filter_mk2 222.
		/// </summary>
		private MeasurementNode CreateCategory(Guid uid, int? CategoryID, string CategoryName, int ParentID,
																							string SoftID, int? samplerate, 
																							int? filter_mk1, int? filter_mk2, int? mixer,
																							int? CategoryOrder, double? emissivity, int? recordTime, int? sensivity, int? volume)
		{
			// New Category
			MeasurementNode category = new MeasurementNode();

			// Category ID only used for wizards
			if (CategoryID != null)
			{
				// A given ID lets the data layer update an existing record; new categories pass
				// null and get their ID when saved.
				category.NodeID = CategoryID;
			}			
            // Callers creating a new category pass Guid.Empty; update callers pass the stored Guid
            // so the record keeps its identity.
            category.m_guid = uid;
			category.NodeName = CategoryName;
			// Categories never carry a NodeName170.
			category.NodeName170 = string.Empty;
			category.ParentID = ParentID;
			if (CategoryOrder != null)
			{
				category.NodeOrder = CategoryOrder;
			}
			else
			{
				// Used when no order is given, which places the new category after its current
				// siblings.
				category.NodeOrder = this._DataAccess.GetNextOrderNumber(ParentID);
			}

			SensorBusinessLogic sensor = new SensorBusinessLogic();

			// The detail carries the sensor and every acquisition setting, and is attached to the
			// category only at the end.
			CategoryDetail cd = new CategoryDetail();
			if (CategoryID != null)
			{
				cd.CategoryID = CategoryID;
			}			
			// Every branch below reads cd.CategorySensor, so the SoftID has to resolve to a
			// sensor.
			cd.CategorySensor = sensor.RetrieveSensor(SoftID);

			// Explicit arguments are copied before any default, so the defaults below only fill
			// settings the caller left null.
			if (samplerate != null)
			{
				cd.Samplerate = samplerate;
			}
			if (filter_mk1 != null)
			{
				cd.Filter_mk1 = filter_mk1;
			}
			if (filter_mk2 != null)
			{
				cd.Filter_mk2 = filter_mk2;
			}
			if (mixer != null)
			{
				// The mixer argument sets only Mixer_mk2; Mixer_mk1 is never taken from an
				// argument and comes only from the defaults below.
				cd.Mixer_mk2 = mixer;
			}

			if (emissivity != null)
			{
				cd.Emissivity = emissivity;
			}
			if (recordTime != null)
			{
				cd.Recordtime = recordTime;
			}
			if (sensivity != null)
			{
				cd.Sensivity = sensivity;
			}
			if (volume != null)
			{
                cd.Volume = volume;
            }

            // The group branches form one else-if chain, so only the first match applies defaults.
            // The sensor-group branches are tested before the SoftID branches.
            if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 8;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 30;
                }
                if (cd.Recordtime == null)
                {
                    cd.Recordtime = 0;
                }
                if (cd.Mixer_mk1 == null)
                {
                    // Mixer_mk1 defaults to 2 for the three listed SoftIDs and to 1 for every
                    // other sensor in this group.
                    if (cd.CategorySensor.SoftID == "0x0219"
                        || cd.CategorySensor.SoftID == "0x0229"
                        || cd.CategorySensor.SoftID == "0x020B")
                        cd.Mixer_mk1 = 2;
                    else
                        cd.Mixer_mk1 = 1;
                }
                if (cd.Mixer_mk2 == null)
                {
                    // Mixer_mk2 defaults to 0 for the SoftIDs outside the three listed and to 2
                    // for "0x020B". For "0x0219" and "0x0229" neither arm assigns, so Mixer_mk2
                    // stays as passed, which may be null.
                    if (cd.CategorySensor.SoftID != "0x0219"
                        && cd.CategorySensor.SoftID != "0x0229"
                        && cd.CategorySensor.SoftID != "0x020B")
                        cd.Mixer_mk2 = 0;
                    else if (cd.CategorySensor.SoftID == "0x020B")
                        cd.Mixer_mk2 = 2;
                }
            }
            else if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended
                && cd.CategorySensor.IsDynamicHeterodyned)
            {
                // Heterodyned extended sensors share the basic defaults except Recordtime, which
                // is 3 instead of 0. Here only "0x030B" gets the 2/2 mixer pair; every other such
                // sensor gets 1/0.
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 8;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 30;
                }
                if (cd.Recordtime == null)
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    if (cd.CategorySensor.SoftID == "0x030B")
                        cd.Mixer_mk1 = 2;
                    else
                        cd.Mixer_mk1 = 1;
                }
                if (cd.Mixer_mk2 == null)
                {
                    if (cd.CategorySensor.SoftID != "0x030B")
                        cd.Mixer_mk2 = 0;
                    else if (cd.CategorySensor.SoftID == "0x030B")
                        cd.Mixer_mk2 = 2;
                }
            }
            else if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended
                && cd.CategorySensor.IsDynamicRaw)
            {
                // Raw extended sensors get the larger Samplerate 128 and Filter_mk1 150, with both
                // mixers 0 and Recordtime 3.
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 128;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 150;
                }
                if (cd.Recordtime == null)
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    cd.Mixer_mk1 = 0;
                }
                if (cd.Mixer_mk2 == null)
                {
                    cd.Mixer_mk2 = 0;
                }
            }
            else if(SoftID == "0x0C01"
                || SoftID == "0x0E01")
            {
                // These two branches compare the SoftID argument rather than the sensor's SoftID,
                // and are reached only when no ultrasound group branch matched. Example: "0x0E01"
                // with all settings null gets Samplerate 8, Filter_mk1 170, Recordtime 3, both
                // mixers 2, and Filter_mk2 214 from the table below.
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 8;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 170;
                }
                // Within the pair, the "0x0C.." SoftID defaults Recordtime to 0 and the "0x0E.."
                // SoftID to 3.
                if (cd.Recordtime == null && SoftID == "0x0C01")
                {
                    cd.Recordtime = 0;
                }
                else if (cd.Recordtime == null && SoftID == "0x0E01")
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    cd.Mixer_mk1 = 2;
                }
                if (cd.Mixer_mk2 == null)
                {
                    cd.Mixer_mk2 = 2;
                }
            }
            else if(SoftID == "0x0C02"
                || SoftID == "0x0E02")
            {
                // Same layout as the branch above, with Samplerate 32 and Filter_mk1 180 as
                // defaults.
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 32;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 180;
                }
                if (cd.Recordtime == null && SoftID == "0x0C02")
                {
                    cd.Recordtime = 0;
                }
                else if (cd.Recordtime == null && SoftID == "0x0E02")
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    cd.Mixer_mk1 = 2;
                }
                if (cd.Mixer_mk2 == null)
                {
                    cd.Mixer_mk2 = 2;
                }
            }				
            else if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) 
            {
                // Temperature sensors get only an Emissivity default of 1; the other settings stay
                // as passed.
                if (cd.Emissivity == null)
                {
                    cd.Emissivity = 1;
                }				
            }

            //Contact Sensor Filter mk2
            if (cd.Filter_mk2 == null)
            {
                // Filter_mk2 default, applied after and apart from the group branch, and keyed on
                // the sensor's SoftID. Each of the five SoftID lists maps to one value. A SoftID
                // in none of the lists leaves Filter_mk2 null unless the caller supplied it.
                if (new string[] {   "0x020A", "0x030A", "0x0208", "0x0308", "0x0220",
                                        "0x0320", "0x0211", "0x0311", "0x0411"       }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 219;
                }
                else if (new string[] {   "0x0203", "0x0303", "0x0202", "0x0302",
                                        "0x0204", "0x0304", "0x0205", "0x0305",
                                        "0x0201", "0x0301", "0x020C", "0x030C",
                                        "0x020E", "0x030E", "0x020F", "0x030F",
                                        "0x0210", "0x0310", "0x020D", "0x030D",
                                        "0x0214", "0x0314", "0x0215", "0x0315",
                                        "0x0216", "0x0316", "0x0217", "0x0317",
                                        "0x0221", "0x0321", "0x0222", "0x0322"    }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 218;
                }
                else if(new string[] { "0x0C01", "0x0E01"   }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 214;
                }
                else if (new string[] { "0x0C02", "0x0E02"   }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 215;
                }
                else if(new string[] { "0x020B", "0x030B" }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 222;
                }
            }
            
			// The detail is attached last, so it is complete when the category is returned.
			category.CategoryDetail = cd;
			return category;
		}

		/// <summary>
		/// Interval-aware version of the builder above. It also stores the interval count and unit,
		/// and it has no mixer argument, so Mixer_mk2 comes only from the defaults. All defaults
		/// and the Filter_mk2 table match the first overload case for case.
		/// </summary>
		private MeasurementNode CreateCategory(Guid uid, int? CategoryID, string CategoryName, 
															int ParentID, string SoftID, int Intervel,
															CategoryIntervels IntervelCategory,
															int? samplerate, int? filter_mk1, 
                                                            int? filter_mk2, int? CategoryOrder,
															double? emissivity, int? recordTime, int? sensivity, int? volume)
		{
			// New Category
			MeasurementNode category = new MeasurementNode();

			// Category ID only used for wizards
			if (CategoryID != null)
			{
				category.NodeID = CategoryID;
			}			
            category.m_guid = uid;
			category.NodeName = CategoryName;
			category.NodeName170 = string.Empty;
			category.ParentID = ParentID;
			if (CategoryOrder != null)
			{
				category.NodeOrder = CategoryOrder;
			}
			else
			{
				category.NodeOrder = this._DataAccess.GetNextOrderNumber(ParentID);
			}

			SensorBusinessLogic sensor = new SensorBusinessLogic();

			CategoryDetail cd = new CategoryDetail();
			if (CategoryID != null)
			{
				cd.CategoryID = CategoryID;
			}			
			cd.CategorySensor = sensor.RetrieveSensor(SoftID);
            // Interval count and unit are stored unchanged; for example 2 with Week means every
            // two weeks, which is how GetNextMeasurementDate reads them.
            cd.CategoryIntervel = Intervel;
			cd.IntervelType = IntervelCategory;
			if (samplerate != null)
			{
				cd.Samplerate = samplerate;
			}
			if (filter_mk1 != null)
			{
				cd.Filter_mk1 = filter_mk1;
			}
			if (filter_mk2 != null)
			{
				cd.Filter_mk2 = filter_mk2;
			}

			if (emissivity != null)
			{
				cd.Emissivity = emissivity;
			}
			if (recordTime != null)
			{
				cd.Recordtime = recordTime;
			}
			if (sensivity != null)
			{
				cd.Sensivity = sensivity;
			}
			if (volume != null)
			{
                cd.Volume = volume;
            }

            // Same defaults as the first overload, worked example included.
            if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 8;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 30;
                }
                if (cd.Recordtime == null)
                {
                    cd.Recordtime = 0;
                }
                if (cd.Mixer_mk1 == null)
                {
                    if (cd.CategorySensor.SoftID == "0x0219"
                        || cd.CategorySensor.SoftID == "0x0229"
                        || cd.CategorySensor.SoftID == "0x020B")
                        cd.Mixer_mk1 = 2;
                    else
                        cd.Mixer_mk1 = 1;
                }
                if (cd.Mixer_mk2 == null)
                {
                    if (cd.CategorySensor.SoftID != "0x0219"
                        && cd.CategorySensor.SoftID != "0x0229"
                        && cd.CategorySensor.SoftID != "0x020B")
                        cd.Mixer_mk2 = 0;
                    else if (cd.CategorySensor.SoftID == "0x020B")
                        cd.Mixer_mk2 = 2;
                }
            }
            else if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended
                && cd.CategorySensor.IsDynamicHeterodyned)
            {
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 8;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 30;
                }
                if (cd.Recordtime == null)
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    if (cd.CategorySensor.SoftID == "0x030B")
                        cd.Mixer_mk1 = 2;
                    else
                        cd.Mixer_mk1 = 1;
                }
                if (cd.Mixer_mk2 == null)
                {
                    if (cd.CategorySensor.SoftID != "0x030B")
                        cd.Mixer_mk2 = 0;
                    else if (cd.CategorySensor.SoftID == "0x030B")
                        cd.Mixer_mk2 = 2;
                }
            }
            else if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended
                && cd.CategorySensor.IsDynamicRaw)
            {
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 128;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 150;
                }
                if (cd.Recordtime == null)
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    cd.Mixer_mk1 = 0;
                }
                if (cd.Mixer_mk2 == null)
                {
                    cd.Mixer_mk2 = 0;
                }
            }
            else if(SoftID == "0x0C01"
                || SoftID == "0x0E01")
            {
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 8;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 170;
                }
                if (cd.Recordtime == null && SoftID == "0x0C01")
                {
                    cd.Recordtime = 0;
                }
                else if (cd.Recordtime == null && SoftID == "0x0E01")
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    cd.Mixer_mk1 = 2;
                }
                if (cd.Mixer_mk2 == null)
                {
                    cd.Mixer_mk2 = 2;
                }
            }
            else if(SoftID == "0x0C02"
                || SoftID == "0x0E02")
            {
                if (cd.Samplerate == null)
                {
                    cd.Samplerate = 32;
                }
                if (cd.Filter_mk1 == null)
                {
                    cd.Filter_mk1 = 180;
                }
                if (cd.Recordtime == null && SoftID == "0x0C02")
                {
                    cd.Recordtime = 0;
                }
                else if (cd.Recordtime == null && SoftID == "0x0E02")
                {
                    cd.Recordtime = 3;
                }
                if (cd.Mixer_mk1 == null)
                {
                    cd.Mixer_mk1 = 2;
                }
                if (cd.Mixer_mk2 == null)
                {
                    cd.Mixer_mk2 = 2;
                }
            }				
            else if (cd.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture) 
            {
                if (cd.Emissivity == null)
                {
                    cd.Emissivity = 1;
                }				
            }

            //Contact Sensor Filter mk2
            if (cd.Filter_mk2 == null)
            {
                // Same SoftID-to-Filter_mk2 table as the first overload.
                if (new string[] {   "0x020A", "0x030A", "0x0208", "0x0308", "0x0220",
                                        "0x0320", "0x0211", "0x0311", "0x0411"       }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 219;
                }
                else if (new string[] {   "0x0203", "0x0303", "0x0202", "0x0302",
                                        "0x0204", "0x0304", "0x0205", "0x0305",
                                        "0x0201", "0x0301", "0x020C", "0x030C",
                                        "0x020E", "0x030E", "0x020F", "0x030F",
                                        "0x0210", "0x0310", "0x020D", "0x030D",
                                        "0x0214", "0x0314", "0x0215", "0x0315",
                                        "0x0216", "0x0316", "0x0217", "0x0317",
                                        "0x0221", "0x0321", "0x0222", "0x0322"    }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 218;
                }
                else if(new string[] { "0x0C01", "0x0E01"   }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 214;
                }
                else if (new string[] { "0x0C02", "0x0E02"   }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 215;
                }
                else if(new string[] { "0x020B", "0x030B" }.Contains(cd.CategorySensor.SoftID))
                {
                    cd.Filter_mk2 = 222;
                }
            }
            

			category.CategoryDetail = cd;
			return category;
		}

		/// <summary>
		/// Finds or creates a category by name under a parent in the caller's transaction. If the
		/// name exists under that parent, its ID is returned and nothing is saved. Otherwise a new
		/// category is built with sensor defaults and saved directly with SaveCategoryNode; the
		/// only check on this path is the name lookup above.
		/// </summary>
		public int? SaveCategoryAndRetrieveID(string CategoryName, int Parent_ID, string SoftID,
                        int? samplerate, int? filter_mk1, int? filter_mk2, int? mixer,
                        double? emissivity, int? recordTime, int? sensivity, int? volume,
                        int? greaseId, int? maxGreaseQty, int? maxGreaseShot, bool delayActivated, int? greaseQtyBeforeStart,
                        int? nbShotBeforeStart, int? greaseGunId, IDbTransaction Trans)
		{
			int? ID = null;

			// check category name duplication
			ID = this._DataAccess.GetNodeID(CategoryName, Parent_ID);
			if (ID == null)
			{
				_CurrentMode = BLShared.UIModes.NewEntry;
				
				ID = this._DataAccess.SaveCategoryNode(CreateCategory(Guid.Empty, null, CategoryName, Parent_ID, SoftID, 
                                                    samplerate, filter_mk1, filter_mk2, mixer, null, 
                                                    emissivity, recordTime, sensivity, volume), Trans);
			}
			return ID;
		}

        /// <summary>
        /// Saves a fully built category in the caller's transaction after ValidateNodeData; returns
        /// the new ID or null when validation failed.
        /// </summary>
        public int? SaveCategoryAndRetrieveID(MeasurementNode measurNode, IDbTransaction Trans)
        {
            int? catId = null;

            if (ValidateNodeData(measurNode))
                catId = this._DataAccess.SaveCategoryNode(measurNode, Trans);

            return catId;   
        }

        /// <summary>
        /// Name-based find-or-create that returns the category node rather than its ID. A new one
        /// is built with every setting null, so CreateCategory's defaults decide all of them.
        /// </summary>
        public MeasurementNode SaveCategoryAndRetrieve(string CategoryName, int ParentID, string SoftID, IDbTransaction Trans)
        {
            MeasurementNode category = null;

			// check category name duplication
			category = this._DataAccess.GetCategory(CategoryName, ParentID);
			if (category == null)
			{
				_CurrentMode = BLShared.UIModes.NewEntry;
				category = this._DataAccess.SaveAndGetCategoryNode(
                    CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, 
                    null, null, null, null, null, null, null, null, null), Trans);
			}
			return category;
        }

		/// <summary>
		/// Next free order under a parent, used to place a new node after its siblings.
		/// </summary>
		public int GetNextOrderNumber(int ParentID)
		{
			return this._DataAccess.GetNextOrderNumber(ParentID);
		}

		/// <summary>
		/// Creates a category with every setting at its default and returns whether it was stored.
		/// </summary>
		public bool SaveCategory(string CategoryName, int ParentID, string SoftID)
		{
			_CurrentMode = BLShared.UIModes.NewEntry;
            return this.SaveCategory(CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, 
                null, null, null, null, null, null, null, null, null));
		}

		/// <summary>
		/// Same as above, with an interval count and unit set on the new category.
		/// </summary>
		public bool SaveCategory(string CategoryName, int ParentID, string SoftID,
			int Intervel, CategoryIntervels IntervelCategory)
		{
			_CurrentMode = BLShared.UIModes.NewEntry;
            return this.SaveCategory(CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, 
                Intervel, IntervelCategory, null, null, null, null, null, null, null, null));
		}

		/// <summary>
		/// Puts the lubrication settings that frmCategory passes (grease, amounts, delay, grease
		/// gun) on the category's detail.
		/// </summary>
		private MeasurementNode WithGrease(MeasurementNode category, int? GreaseId, int? MaxGreaseQty, int? MaxGreaseShot,
			bool DelayActivated, int? GreaseQtyBeforeStart, int? NbShotBeforeStart, int? GreaseGunId)
		{
			category.CategoryDetail.GreaseId = GreaseId;
			category.CategoryDetail.MaxGreaseQty = MaxGreaseQty;
			category.CategoryDetail.MaxGreaseShot = MaxGreaseShot;
			category.CategoryDetail.DelayActivated = DelayActivated;
			category.CategoryDetail.GreaseQtyBeforeStart = GreaseQtyBeforeStart;
			category.CategoryDetail.NbShotBeforeStart = NbShotBeforeStart;
			category.CategoryDetail.GreaseGunId = GreaseGunId;
			// Returns the same instance it received, so the call can be nested around
			// CreateCategory.
			return category;
		}

		/// <summary>
		/// Builds the category with sensor defaults, sets the lubrication fields, then validates
		/// and saves it in NewEntry mode. The grease arguments default to null and false, so
		/// callers that pass no lubrication values leave those fields empty. Returns the stored
		/// node or null.
		/// </summary>
		public MeasurementNode SaveAndRetrieveCategory(string CategoryName, int ParentID,
								string SoftID, int? samplerate, 
								int? filter_mk1, int? filter_mk2, int? mixer,
								double? emissivity, int? recordTime, int? sensivity, int? volume,
								int? GreaseId = null, int? MaxGreaseQty = null, int? MaxGreaseShot = null, bool DelayActivated = false, int? GreaseQtyBeforeStart = null, int? NbShotBeforeStart = null, int? GreaseGunId = null)
		{
			_CurrentMode = BLShared.UIModes.NewEntry;
			return this.SaveAndRetrieveCategory(WithGrease(CreateCategory(Guid.Empty, null, CategoryName, 
				ParentID, SoftID, samplerate, filter_mk1, filter_mk2, mixer, null, emissivity, recordTime, sensivity, volume), GreaseId, MaxGreaseQty, MaxGreaseShot, DelayActivated, GreaseQtyBeforeStart, NbShotBeforeStart, GreaseGunId));
		}

		/// <summary>
		/// Interval version of the method above; no mixer argument, so Mixer_mk2 comes only from
		/// the defaults.
		/// </summary>
		public MeasurementNode SaveAndRetrieveCategory(string CategoryName, int ParentID,
				string SoftID, int Intervel, CategoryIntervels IntervelCategory, int? samplerate, 
				int? filter_mk1, int? filter_mk2, double? emissivity, int? recordTime, int? sensivity, int? volume,
				int? GreaseId = null, int? MaxGreaseQty = null, int? MaxGreaseShot = null, bool DelayActivated = false, int? GreaseQtyBeforeStart = null, int? NbShotBeforeStart = null, int? GreaseGunId = null)
		{
			_CurrentMode = BLShared.UIModes.NewEntry;
			return this.SaveAndRetrieveCategory(WithGrease(CreateCategory(Guid.Empty, null, CategoryName, ParentID, SoftID, Intervel,
				IntervelCategory, samplerate, filter_mk1, filter_mk2, null, emissivity, recordTime, sensivity, volume), GreaseId, MaxGreaseQty, MaxGreaseShot, DelayActivated, GreaseQtyBeforeStart, NbShotBeforeStart, GreaseGunId));
		}

		/// <summary>
		/// Validates an edited category and writes it through the data layer; returns false when
		/// validation fails, and wraps exceptions in GARRALIAException.
		/// </summary>
		private bool UpdateCategory(MeasurementNode CurrentCategory)
		{
			try
			{
				bool Result = false;
				if (this.ValidateNodeData(CurrentCategory))
				{
					Result = this._DataAccess.UpdateCategory(CurrentCategory);
				}
				return Result;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "UpdateCategory(Category CurrentCategory)");
			}
		}

		/// <summary>
		/// Like UpdateCategory, but calls the three-argument data-layer update with no transaction
		/// and false, used after a category's parent changed.
		/// </summary>
		public bool UpdateCategoryParent(MeasurementNode CurrentCategory)
		{
			try
			{
				bool Result = false;
				if (this.ValidateNodeData(CurrentCategory))
				{
					Result = this._DataAccess.UpdateCategory(CurrentCategory, null, false);
				}
				return Result;
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "UpdateCategoryParent(Category CurrentCategory)");
			}
		}

		/// <summary>
		/// Rebuilds the whole category from the arguments, keeping its ID and Guid, and validates
		/// it in EditEntry mode. The sensor check then matches the category's own ID and passes.
		/// Settings left null are reset to sensor defaults rather than kept from the stored record.
		/// </summary>
		public bool UpdateCategory(Guid uid, int CategoryID, string CategoryName, int ParentID,
													string SoftID, int CategoryOrder, 
                                                    int? samplerate, int? filter_mk1, int? filter_mk2, int? mixer, 
													double? emissivity, int? recordTime, int? sensivity, int? volume,
													int? GreaseId = null, int? MaxGreaseQty = null, int? MaxGreaseShot = null, bool DelayActivated = false, int? GreaseQtyBeforeStart = null, int? NbShotBeforeStart = null, int? GreaseGunId = null)
		{
			this._CurrentMode = BLShared.UIModes.EditEntry;
			return this.UpdateCategory(WithGrease(CreateCategory(uid, CategoryID, CategoryName, 
                ParentID, SoftID, samplerate, filter_mk1, filter_mk2, mixer, 
                CategoryOrder, emissivity, recordTime, sensivity, volume), GreaseId, MaxGreaseQty, MaxGreaseShot, DelayActivated, GreaseQtyBeforeStart, NbShotBeforeStart, GreaseGunId));
		}

		/// <summary>
		/// Interval version of the update above; Mixer_mk2 again comes only from the defaults.
		/// </summary>
		public bool UpdateCategory(Guid uid, int CategoryID, string CategoryName, int ParentID,
								string SoftID, int Intervel, CategoryIntervels IntervelCategory,
								int CategoryOrder, int? samplerate, int? filter_mk1, int? filter_mk2, 
								double? emissivity, int? recordTime, int? sensivity, int? volume,
								int? GreaseId = null, int? MaxGreaseQty = null, int? MaxGreaseShot = null, bool DelayActivated = false, int? GreaseQtyBeforeStart = null, int? NbShotBeforeStart = null, int? GreaseGunId = null)
		{
			_CurrentMode = BLShared.UIModes.EditEntry;
			return this.UpdateCategory(WithGrease(CreateCategory(uid, CategoryID, CategoryName, ParentID, SoftID,
								Intervel, IntervelCategory, samplerate, filter_mk1, filter_mk2,
                                CategoryOrder, emissivity, recordTime, sensivity, volume), GreaseId, MaxGreaseQty, MaxGreaseShot, DelayActivated, GreaseQtyBeforeStart, NbShotBeforeStart, GreaseGunId));
		}
		#endregion
		#region Retrieval and deletion functions

		/// <summary>
		/// Asks the user first; false means the user declined or the delete failed.
		/// </summary>
		public bool DeleteTreeNode(int TreeNodeID)
		{
			Boolean Result = false;

			if (MessageBox.Show(this._ResManager.GetString("String55", BLShared.CurrentUICulture), this._ResManager.GetString("String56", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Result = DeleteNode(TreeNodeID);
			}

			return Result;
		}

		public DatabaseNode RetrieveDatabase(int DatabaseID)
		{
			// Database looked up by ID.
			return this._DataAccess.GetDatabase(DatabaseID);
		}
		public DatabaseNode RetrieveDatabase(string DatabaseName)
		{
            // Database looked up by name; LoadDefaultDatabase uses this to find the rescue
            // database.
            return this._DataAccess.GetDatabase(DatabaseName);
		}
		public DatabaseNode RetrieveEntireDatabase(int DatabaseID)
		{
			// Resets the counter so progress reported during this load counts only its nodes.
			this._DataAccess.NodeCounter = 0;
			return this._DataAccess.GetEntireDatabase(DatabaseID);
		}
		public DatabaseNode RetrieveEntireDatabase(int DatabaseID, bool RetrieveWithNodeIcons,
			bool RetrieveWithNavigationImage, bool RetrieveWithEvents, bool RetrieveWithAlarmLevel)
		{
			// The flags choose which extras are loaded with the tree: node icons, navigation
			// images, events and alarm levels.
			return this._DataAccess.GetEntireDatabase(DatabaseID, RetrieveWithNodeIcons, RetrieveWithNavigationImage, RetrieveWithEvents, RetrieveWithAlarmLevel);
		}

        public DatabaseNode RetrieveEntireDatabaseFrom340(NodeBase databaseNode)
        {
            // Reads a database tree in the 340 structure, starting from the given node.
            return this._DataAccess.GetEntireDatabaseFrom340(databaseNode);
        }

        public List<NodeBase> RetrievePointOfMeseaureFrom340(DatabaseNode rootNode)
        {
            // Points of measure of the 340 structure under the given root.
            return this._DataAccess.GetPointOfMeasuresFrom340(rootNode);
        }

        public List<PointOfMeasureDynamicResult> GetPointOfMeasureDynamicResult()
        {
            return this._DataAccess.GetPointOfMeasuresDynamicResultFrom340();
        }

        public List<PointOfMeasureStaticResult> GetPointOfMeasureStaticResult()
        {
            return this._DataAccess.GetPointOfMeasuresStaticResultFrom340();
        }
		/// <summary>
		/// Backup snapshot of the tree without measurements.
		/// </summary>
		public TreeStructure RetrieveEntireDatabaseForBackup(int DatabaseID)
		{
			return this._DataAccess.GetEntireDatabaseForBackup(DatabaseID, false);
		}
		public TreeStructure RetrieveEntireDatabaseForBackup(int DatabaseID, bool WithMeasurements)
		{
			// Backup snapshot, with measurements when WithMeasurements is true.
			return this._DataAccess.GetEntireDatabaseForBackup(DatabaseID, WithMeasurements);
		}

		/// <summary>
		/// Restores a backup database. On success it points the session's search path back at the
		/// session schema, resets measurement views, and rebuilds the tree; on failure it returns
		/// false with nothing reloaded. The schema is captured before the restore, so
		/// LoadDefaultDatabase can tell whether the restore switched schemas and look up the rescue
		/// database again.
		/// </summary>
		public bool RestoreDatabaseBackup(DatabaseNode CurrentDatabase, bool Overwrite, bool SaveAsNew, MeasureList MeasureList,
			Base_Classes.Statistics Counter)
		{
            // get initial schema
            string initialSchema = DAShared.ConnectionSettings.Schema;
			// Overwrite, SaveAsNew, the measure list and the statistics counter all go unchanged
			// to the data layer's restore.
			if(this._DataAccess.RestoreDatabase(CurrentDatabase, Overwrite, SaveAsNew, MeasureList, Counter))
			{
                // PostgreSQL SET search_path: the schema name is put inside double quotes with any
                // inner double quote doubled, so it is read as one quoted identifier. A null
                // session schema becomes an empty name.
                this._DataAccess.ExecuteNonQuery("SET search_path TO \"" + (DAShared.SessionSchema ?? string.Empty).Replace("\"", "\"\"") + "\";", false);
				// Reset Measurement Views first which will allow loading
				// in Measurement Screen if user previously logged and went
				// back to the Node Screen later which will refresh the Side Tree
				// with latest data.
				MeasurementBusinessLogic.ResetMeasurementViews();
				// The schema captured before the restore lets LoadDefaultDatabase notice a schema
				// switch and look up the rescue ID again.
				LoadDefaultDatabase(initialSchema);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Merges an imported database into storage within the caller's transaction. The tree is
		/// first flattened depth-first into cloned nodes, then passed to the data layer along with
		/// the old-to-new ID maps, a fresh empty hashtable and the database name.
		/// </summary>
		public bool MergeEntireDatabase(DatabaseNode CurrentDatabase, Hashtable NodeIDs, Hashtable OperatorIDs, 
			IDbTransaction Trans, Base_Classes.Statistics Counter, List<string> CategoryList)
		{
            List<NodeBase> sequentialStructure = new List<NodeBase>();
            this.SequentialListOfStructure(CurrentDatabase, sequentialStructure);
			return this._DataAccess.MergeEntireNode(CurrentDatabase, NodeIDs, OperatorIDs, Trans, Counter, CategoryList, 
                new Hashtable(), CurrentDatabase.NodeName, sequentialStructure );
		}

        /// <summary>
        /// Saves each 340 point of measure as a tree node and records the old ID against the new
        /// one in nodeIDS. Every entry must be a TreeNode, otherwise the cast throws. Nodes that
        /// fail validation get no map entry, so later lookups must allow for missing keys.
        /// Hashtable.Add throws ArgumentException if an old ID is already in the map.
        /// </summary>
        public void MergePointOfMeasures(List<NodeBase> pointOfMeasureList, Hashtable nodeIDS, IDbTransaction trans)
        {
            for (int pointOfMeasureIndex = 0; pointOfMeasureIndex < pointOfMeasureList.Count; pointOfMeasureIndex++)
            {
                int oldID = Convert.ToInt32(pointOfMeasureList[pointOfMeasureIndex].NodeID);
                int? newID = this.SaveTreeNodeAndRetrieveID340((TreeNode)pointOfMeasureList[pointOfMeasureIndex], trans);
                if (newID != null)
                {
                    nodeIDS.Add(oldID, newID);
                }
            }
        }

        public void MergeMeasurmentNodesFromPointOfMeasuresDynamicFrom340(List<PointOfMeasureDynamicResult> pointOfMeasureDynamicResultList, Hashtable PointOfMeasureIDS, Hashtable PointOfMeasureDynamicIDS, IDbTransaction trans)
        {
            // Hands the dynamic results and both ID maps to the data layer in the caller's
            // transaction.
            this._DataAccess.MergeMeasurementNodesFromPointOfMeasuresDynamicFrom340(pointOfMeasureDynamicResultList, PointOfMeasureIDS, PointOfMeasureDynamicIDS, trans);
        }

        public void MergeMeasurmentNodesFromPointOfMeasuresStaticFrom340(List<PointOfMeasureStaticResult> pointOfMeasureStaticResultList, Hashtable PointOfMeasureIDS, Hashtable PointOfMeasureStaticIDS, IDbTransaction trans)
        {
            // Static counterpart of the method above.
            this._DataAccess.MergeMeasurementNodesFromPointOfMeasuresStaticFrom340(pointOfMeasureStaticResultList, PointOfMeasureIDS, PointOfMeasureStaticIDS, trans);
        }

        public List<int> GetPointOfMeasureDynamicIdsFromReadingPointOfMeasureDynamic340()
        {
            // Reads old dynamic point-of-measure IDs that have readings, using a fresh measurement
            // data-access object.
            MeasurementDataAccess measurementDataAccess = new MeasurementDataAccess();
            return measurementDataAccess.GetPointOfMeasureDynamicIdsFromReadingPointOfMeasureDynamic340();
        }

        public List<int> GetPointOfMeasureStaticIdsFromReadingPointOfMeasureStatic340()
        {
            // Static counterpart of the method above.
            MeasurementDataAccess measurementDataAccess = new MeasurementDataAccess();
            return measurementDataAccess.GetPointOfMeasureStaticIdsFromReadingPointOfMeasureStatic340();
        }

        /// <summary>
        /// Collects the dynamic readings of each old node ID, keyed under the node's new ID. IDs
        /// missing from the map, or mapped to 0, are skipped. Example: with map {5→42, 7→0} and
        /// list [5, 7, 9], only node 5's readings are fetched, through a MeasurementBusinessLogic
        /// for node 42.
        /// </summary>
        public List<MeasurementBase> GetReadingPointOfMeasureDynamicParamFrom340(List<int> measurementNodeIdsWithDynamicReadings, Hashtable measurementNodeIdsMap, List<DynamicReading340Result> dynamicReadings340ResultList)
        {
            List<MeasurementBase> measurementBaseList = new List<MeasurementBase>();
            foreach (int nodeId in measurementNodeIdsWithDynamicReadings)
            {
                if (measurementNodeIdsMap.ContainsKey(nodeId))
                {
                    int newMeasurementNodeId = Convert.ToInt32(measurementNodeIdsMap[nodeId]);
                    if (newMeasurementNodeId != 0)
                    {
                        MeasurementBusinessLogic measurementBusinessLogic = new MeasurementBusinessLogic(newMeasurementNodeId);
                        measurementBaseList.AddRange(measurementBusinessLogic.RetrieveReadingPointOfMeasureDynamicParamFrom340(nodeId, dynamicReadings340ResultList));
                    }
                }
            }
            return measurementBaseList;
        }

        /// <summary>
        /// Static counterpart of the dynamic method. Here only presence in the map is checked, so a
        /// mapped 0 is still passed to MeasurementBusinessLogic.
        /// </summary>
        public List<MeasurementBase> GetReadingPointOfMeasureStaticParamFrom340(List<int> measurementNodeIdsWithStaticReadings, Hashtable measurementNodeIdsMap, List<StaticReading340Result> staticReadings340ResultList)
        {
            List<MeasurementBase> measurementBaseList = new List<MeasurementBase>();
            foreach (int nodeId in measurementNodeIdsWithStaticReadings)
            {
                if (measurementNodeIdsMap.ContainsKey(nodeId))
                {
                    int newMeasurementNodeId = Convert.ToInt32(measurementNodeIdsMap[nodeId]);
                    MeasurementBusinessLogic measurementBusinessLogic = new MeasurementBusinessLogic(newMeasurementNodeId);
                    measurementBaseList.AddRange(measurementBusinessLogic.RetrieveReadingPointOfMeasureStaticParamFrom340(nodeId, staticReadings340ResultList));
                }
            }
            return measurementBaseList;
        }

		/// <summary>
		/// Appends every node below ParentNode in depth-first pre-order, cloning each node before
		/// descending into it; ParentNode itself is not added. Example: a database with children A
		/// (child A1) and B gives [A, A1, B].
		/// </summary>
		private void SequentialListOfStructure(NodeBase ParentNode, List<NodeBase> SequentialList)
		{
			// Add all structure nodes and use in appendment below
			for(int i = 0; i < ParentNode.ChildNodes.Count; i++)
			{
				SequentialList.Add(ParentNode.ChildNodes[i].Clone() as NodeBase);
				this.SequentialListOfStructure(ParentNode.ChildNodes[i], SequentialList);
			}
		}		

		public List<DatabaseNode> ReloadAndRetrieveDatabases()
		{
            // The cache is cleared first, so the list reflects storage rather than objects loaded
            // earlier.
            PersistenceFacade.GetInstance.ClearCache();
            return this.RetrieveDatabases();
		}
		public List<DatabaseNode> RetrieveDatabases()
		{
			// All databases, as the data layer's default overload returns them.
			return this._DataAccess.GetDatabases();
		}
        public List<DatabaseNode> RetrieveDatabases(bool RetrieveWithIcon)
        {
            // All databases, with or without icons.
            return this._DataAccess.GetDatabases(RetrieveWithIcon);
        }

        public List<DatabaseNode> RetrieveLocations()
        {
            // Location nodes, returned as DatabaseNode objects.
            return this._DataAccess.GetLocations();
        }

		public List<DatabaseNode> RetrieveDatabases(string[] DatabaseIDs)
		{
			// Databases whose IDs are given as strings.
			return this._DataAccess.GetDatabases(DatabaseIDs);
		}
		public TreeNode RetrieveTreeNode(int TreeNodeID)
		{
			return this._DataAccess.GetTreeNode(TreeNodeID);
		}
		public MeasurementNode RetrieveCategory(int CategoryID)
		{
			return this._DataAccess.GetCategory(CategoryID);
		}
		public MeasurementNode RetrieveCategory(int CategoryID, bool WithAlarmLevel)
		{
			return this._DataAccess.GetCategory(CategoryID, WithAlarmLevel);
		}


		public List<MeasurementNode> RetrieveAllCategories(int ParentNodeID)
		{
			return _DataAccess.GetAllCategories(ParentNodeID);
		}
		public List<MeasurementNode> RetrieveAllCategories(int ParentNodeID, bool RetrieveWithAlarmLevel)
		{
			return _DataAccess.GetAllCategories(ParentNodeID, RetrieveWithAlarmLevel);
		}
		public List<MeasurementNode> RetrieveAllCategories(int ParentNodeID, List<string> SoftIDs, bool WithAlarms)
		{
			return _DataAccess.GetAllCategories(ParentNodeID, SoftIDs, WithAlarms);
		}

		/// <summary>
		/// Returns the shared CategoryViews list itself, so changes to it affect every holder.
		/// </summary>
		public static List<CategoryView> RetrieveCategories()
		{
			return CategoryViews;
		}

		/// <summary>
		/// Lists, from the cache, the categories at or below ParentID. IDs are gathered in
		/// pre-order and non-category entries are dropped. Returns an empty list when ParentID is
		/// not in the cache.
		/// </summary>
		public static List<CategoryView> RetrieveCategories(int ParentID)
		{
			List<string> idList = NodeBusinessLogic.RetrieveIDs(ParentID);

			List<CategoryView> categories = new List<CategoryView>();

			for (int i = 0; i < idList.Count; i++)
			{
				CategoryView cView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(idList[i])] as CategoryView;
				if (cView != null)
				{
					categories.Add(cView);
				}
			}

			return categories;
		}

		/// <summary>
		/// Returns cached category views for the given IDs, in the order given. IDs that are
		/// missing from the cache or are not categories are dropped, because the Hashtable indexer
		/// gives null and the as-cast gives null. A non-numeric ID string throws FormatException.
		/// </summary>
		public static List<CategoryView> RetrieveCategories(int ParentID, List<string> CategoryIDs)
		{
            List<string> childNodeIDs = NodeBusinessLogic.RetrieveIDs(ParentID);

			List<CategoryView> categories = new List<CategoryView>();

			for (int i = 0; i < CategoryIDs.Count; i++)
			{
				CategoryView cView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(CategoryIDs[i])] as CategoryView;
				if (cView != null)
				{
					categories.Add(cView);
				}
			}

			return categories;
		}
		/// <summary>
		/// Same lookup without a parent: each numeric ID string is resolved in TreeNodes and kept
		/// only if it is a CategoryView.
		/// </summary>
		public static List<CategoryView> RetrieveCategories(List<string> CategoryIDs)
		{
			List<CategoryView> categories = new List<CategoryView>();

			for (int i = 0; i < CategoryIDs.Count; i++)
			{
				CategoryView cView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(CategoryIDs[i])] as CategoryView;
				if (cView != null)
				{
					categories.Add(cView);
				}
			}

			return categories;
		}

		/// <summary>
		/// Scans the whole cache for categories whose sensor SoftID is in the list. Inserting at
		/// index 0 puts results in reverse order of the Hashtable's enumeration order. The foreach
		/// casts each key to int, so a non-integer key would throw InvalidCastException.
		/// </summary>
		public static List<CategoryView> RetrieveCategoriesBySoftIDs(List<string> SoftIDs)
		{
			List<CategoryView> categories = new List<CategoryView>();
            
			foreach(int nodeId in TreeNodes.Keys)
            {
                CategoryView cView = NodeBusinessLogic.TreeNodes[nodeId] as CategoryView;
				if (cView != null)
                {
					if (SoftIDs.Contains(cView.CategorySensor.SoftID))
						categories.Insert(0, cView);
				}
			}

			return categories;
		}
		/// <summary>
		/// Like RetrieveCategories(ParentID), but keeps only categories whose sensor SoftID is in
		/// SoftIDs, in pre-order.
		/// </summary>
		public static List<CategoryView> RetrieveCategoriesBySoftIDs(int ParentID, List<string> SoftIDs)
		{
			List<string> idList = NodeBusinessLogic.RetrieveIDs(ParentID);

			List<CategoryView> categories = new List<CategoryView>();

			for (int i = 0; i < idList.Count; i++)
			{
				CategoryView cView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(idList[i])] as CategoryView;
				if (cView != null)
				{
					if (SoftIDs.Contains(cView.CategorySensor.SoftID))
						categories.Add(cView);
				}
			}

			return categories;
		}

        /// <summary>
        /// Builds a "/"-joined path by climbing ParentID links in the cache and prepending names.
        /// It stops after adding the database's name, or when a parent is missing. Example:
        /// database "F1", tree node "Pump", category "Bearing": with IncludeCategoryName true the
        /// path is "F1/Pump/Bearing", with false it is "F1/Pump". A NodeID missing from the cache
        /// gives an empty string.
        /// </summary>
        public static string RetrieveFullPath(Int32 NodeID, Boolean IncludeCategoryName)
        {
            String FullPath = String.Empty;
            NodeBaseView nodeBase = TreeNodes[NodeID] as NodeBaseView;

            while (nodeBase != null)
            {
                if (nodeBase.TreeNodeType == TreeNodeTypes.Category)
                {
                    if (IncludeCategoryName)
                    {
                        if (FullPath == String.Empty)
                        {
                            FullPath = nodeBase.NodeName;
                        }
                        else
                        {
                            FullPath = nodeBase.NodeName + "/" + FullPath;
                        }
                    }
                }
                else
                {
                    if (FullPath == String.Empty)
                    {
                        FullPath = nodeBase.NodeName;
                    }
                    else
                    {
                        FullPath = nodeBase.NodeName + "/" + FullPath;
                    }
                }

                // Categories and tree nodes both step to their parent the same way; a database
                // ends the walk after its name was added.
                if (nodeBase.TreeNodeType == TreeNodeTypes.Category)
                {
                    nodeBase = TreeNodes[Convert.ToInt32(nodeBase.ParentID)] as NodeBaseView;
                }
                else if (nodeBase.TreeNodeType == TreeNodeTypes.TreeNode)
                {
                    nodeBase = TreeNodes[Convert.ToInt32(nodeBase.ParentID)] as NodeBaseView;
                }
                else if (nodeBase.TreeNodeType == TreeNodeTypes.Database)
                {
                    break;
                }
            }

            return FullPath;
        }

		public List<MeasurementNode> RetrieveCategories(string[] CategoryIDs)
		{
			// Categories loaded from storage rather than from the cache.
			return this._DataAccess.GetCategories(CategoryIDs);
		}
        public List<string> RetrieveNodeIDs(int ParentNodeID)
		{
			// Child IDs from storage, as opposed to the static RetrieveIDs, which reads the cache.
			return this._DataAccess.GetNodeIDs(ParentNodeID);
		}
        /// <summary>
        /// Pre-order list of cached IDs as strings, starting with ParentNodeID itself; empty when
        /// that ID is not cached. Example: 1 with children 2 (child 4) and 3 gives ["1", "2", "4",
        /// "3"].
        /// </summary>
        public static List<string> RetrieveIDs(int ParentNodeID)
        {
            List<string> NodeIDs = new List<string>();

            FillNodeIDs(NodeIDs, ParentNodeID);
            return NodeIDs;
        }
        /// <summary>
        /// Recursive step of RetrieveIDs. Each ChildNodes entry of a view is passed as an int ID
        /// and looked up again, and a child missing from the cache ends that branch.
        /// </summary>
        static void FillNodeIDs(List<string> NodeIDs, int ParentID)
        {
            NodeBaseView nodeBase = TreeNodes[ParentID] as NodeBaseView;

            if (nodeBase != null)
            {
                NodeIDs.Add(nodeBase.NodeID.ToString());

                for (int i = 0; i < nodeBase.ChildNodes.Count; i++)
                {
                    FillNodeIDs(NodeIDs, nodeBase.ChildNodes[i]);
                }
            }            
        }

        public NodeBase RetrieveTreeBranchParentNode(int CurrentNodeID, int ParentNodeID)
        {
            // Parent of the branch that holds CurrentNodeID, as the data layer finds it under
            // ParentNodeID.
            return this._DataAccess.GetTreeBranchParent(CurrentNodeID, ParentNodeID);
        }
        public NodeBase RetrieveNode(int NodeID)
        {
            // Single node from storage.
            return this._DataAccess.GetNode(NodeID);
        }
        public List<NodeBase> RetrieveNodeList(string[] NodeIDs)
        {
            // Nodes for the given ID strings.
            return this._DataAccess.GetNodeList(NodeIDs);
        }
        public List<MeasurementNode> GetMeasurementNodeList(string[] NodeIDs, bool WithAlarmLevel)
        {
            // Measurement nodes for the given IDs, with alarm levels when requested.
            return this._DataAccess.GetMeasurementNodeList(NodeIDs, WithAlarmLevel);
        }
        public NodeBase RetrieveEntireNode(int NodeID)
        {
            // Node with its whole subtree loaded, as FillNodeList uses it.
            return this._DataAccess.GetEntireNode(NodeID);
        }
       
		public SystemImage.SysImage RetrieveDatabaseIcon()
		{
			// Default icon for new databases; RandomDatabase uses it.
			return this._DataAccess.GetDatabaseIcon();
		}
		public bool IsDatabaseExists(string DatabaseName)
		{
			// Whether a database with this name exists.
			return this._DataAccess.GetDatabaseExists(DatabaseName);
		}
		public bool IsPossibleToCreateCategory(int SourceNodeID, int TargetNodeID)
		{
			// Asks the data layer whether a category from SourceNodeID may be created under
			// TargetNodeID.
			return this._DataAccess.IsPossibleToCreateCategory(SourceNodeID, TargetNodeID);
		}
        /// <summary>
        /// Copies or moves a node through the data layer and returns whatever the paste reports.
        /// Both nodes are loaded first to compare their types, and a missing target would throw on
        /// the type check.
        /// </summary>
        public bool PasteNode(int SourceNodeID, int TargetNodeID, CopyTypes CopyType,
            PasteTypes PasteType)
        {
            bool result = false;

            NodeBase srcNode = RetrieveNode(SourceNodeID);
            if (RetrieveNode(TargetNodeID).TreeNodeType == TreeNodeTypes.TreeNode && srcNode.TreeNodeType == TreeNodeTypes.TreeNode)
            {
                List<string> RefreshNodeIDs = new List<string>();
                RefreshNodeIDs.Add(TargetNodeID.ToString());
            }

            if (this._DataAccess.PasteNode(SourceNodeID, TargetNodeID, CopyType, PasteType))
            {

                result = true;
            }

            return result;
        }
		public bool UpdateNodeOrder(List<NodeBaseView> NodeViewList)
		{
			try
			{
				// Data-layer failures are wrapped in GARRALIAException with a tag naming
				// NodeDataAccess.
				return this._DataAccess.UpdateNodeOrder(NodeViewList);
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeDataAccess", "UpdateNodeOrder(List<Views.TreeView.NodeBaseView> NodeViewList)");
			}
		}

		/// <summary>
		/// True when the data layer confirms that all the given categories use the same sensor;
		/// otherwise an information box is shown and false is returned.
		/// </summary>
		public bool CategoriesAttachWithSameSensor(string[] CategoryIDs)
		{
			if (this._DataAccess.CheckCategoriesAttachWithSameSensor(CategoryIDs))
			{
				return true;
			}
			MessageBox.Show(this._ResManager.GetString("String61", BLShared.CurrentUICulture), this._ResManager.GetString("String62", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}

		/// <summary>
		/// Writes a new interval to every given category. On success the cached CategoryView
		/// objects are changed in place, so the tree shows the new interval without a reload; IDs
		/// not in the cache are skipped. Returns false, leaving the cache alone, when the data
		/// layer reports failure.
		/// </summary>
		public bool UpdateCategoryIntervels(int Intervel, CategoryIntervels IntervelType, List<string> CategoryIDs)
		{
			Boolean Result = false;

			if (this._DataAccess.SetCategoryIntervels(Intervel, IntervelType, CategoryIDs.ToArray()))
			{
				List<CategoryView> categories = RetrieveCategories(CategoryIDs);

				for (int i = 0; i < categories.Count; i++)
				{
					categories[i].IntervelType = IntervelType;
					categories[i].CategoryIntervel = Intervel;
				}

				Result = true;
			}
			return Result;
		}
		/// <summary>
		/// Prefers the path of the matching node in the on-screen tree, whose keys are node IDs as
		/// strings, and asks the data layer only when the node is not in that tree.
		/// </summary>
		public string RetrieveNodeFullPath(int NodeID)
		{
			String Result = String.Empty;
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode = BLShared.GetRefutMaintTree().GetNodeByKey(NodeID.ToString());

			if (ultraTreeNode != null)
			{
				Result = ultraTreeNode.FullPath;
			}
			else
			{
				Result = _DataAccess.GetNodeFullPath(NodeID);
			}
			return Result;
		}
		public string RetrieveNodeFullPath(int NodeID, bool IncludeCategoryName)
		{
			// Path built by the data layer, with or without the category name.
			return this._DataAccess.GetNodeFullPath(NodeID, IncludeCategoryName);
		}
		/// <summary>
		/// Adds Interval units to CurrentDate with the calendar of BLShared.CurrentCulture and
		/// formats the result with "g", the culture's short date plus short time. For example, Day
		/// with 3 gives the date three days later. For Hour through Month a null Interval throws
		/// InvalidOperationException; None gives an empty string.
		/// </summary>
		private static string GetNextMeasurementDate(DateTime CurrentDate, CategoryIntervels IntervalType,
					int? Interval)
		{
			String Result = String.Empty;

			CultureInfo CurrentCulture = BLShared.CurrentCulture;
			switch (IntervalType)
			{
				case CategoryIntervels.Hour:
					Result = string.Format(CurrentCulture, "{0:g}", CurrentCulture.Calendar.AddHours(
						CurrentDate, (int)Interval));
					break;
				case CategoryIntervels.Day:
					Result = String.Format(CurrentCulture, "{0:g}", CurrentCulture.Calendar.AddDays(
						CurrentDate, (int)Interval));
					break;
				case CategoryIntervels.Week:
					Result = String.Format(CurrentCulture, "{0:g}", CurrentCulture.Calendar.AddWeeks(
						CurrentDate, (int)Interval));
					break;
				case CategoryIntervels.Month:
					Result = String.Format(CurrentCulture, "{0:g}", CurrentCulture.Calendar.AddMonths(
						CurrentDate, (int)Interval));
					break;
				default:
					Result = String.Empty;
					break;
			}
			return Result;
		}

		public List<DatabaseView> RetrieveDatabaseViews()
		{
			// Database views from the data layer.
			return _DataAccess.GetDatabaseViews();
		}
		#endregion
		#region Generate Random Data/Name Validation
		/// <summary>
		/// Creates a database named "Factory" followed by three random characters, with the default
		/// icon. Returns null when validation rejects it, for example on a name clash.
		/// </summary>
		public DatabaseNode RandomDatabase()
		{
			string DBName = string.Format("Factory{0}", BLShared.RandomString(3, true));
			SystemImage.SysImage db = (SystemImage.SysImage)this.RetrieveDatabaseIcon();
			return this.SaveAndRetrieveDatabase(DBName, db);
		}

		/// <summary>
		/// Creates a tree node with a generated name for the given level, no icons and no
		/// navigation image, placed last under the parent; null when validation fails.
		/// </summary>
		public TreeNode RandomTreeNode(int TreeNodeParentID, int NodeLevel)
		{
			List<SystemImage.SysImage> NodeIconList = new List<SystemImage.SysImage>();
			string NodeName = BLShared.GenerateNodeName(NodeLevel, 30);
			string NodeName170 = String.Empty;

            return this.SaveAndRetrieveTreeNode(TreeNodeParentID, NodeName, NodeName170, NodeIconList, null);
		}

		/// <summary>
		/// Creates a category named after the sensor plus a suffix from its flags. Extended sensors
		/// check heterodyned before raw; other sensors check static heterodyned before static raw;
		/// with no flag set there is no suffix. Every setting is null, so CreateCategory's defaults
		/// apply.
		/// </summary>
		public MeasurementNode RandomCategory(int ParentID, Sensor.Sensor CurrentSensor)
		{
			string Extend = string.Empty;
			if (CurrentSensor.IsExtended)
			{
				if (CurrentSensor.IsDynamicHeterodyned)
				{
					Extend = "(DY-Ht)";
				}
				else if (CurrentSensor.IsDynamicRaw)
				{
					Extend = "(DY-Rw)";
				}
				
			}
			else
			{
                if (CurrentSensor.IsStaticHeterodyned)
                {
                    Extend = "(ST-Ht)";
                }
                else if (CurrentSensor.IsStaticRaw)
                {
                    Extend = "(ST-Rw)";
                }
			}			

			return this.SaveAndRetrieveCategory(CurrentSensor.SensorName + Extend, ParentID, CurrentSensor.SoftID, null, null, null, null, null, null, null, null);
		}

		/// <summary>
		/// Cleans both names of the node in place and returns true when either name changed, so
		/// callers can persist only the nodes that were altered. A null node returns false.
		/// NodeName and NodeName170 must both be non-null, otherwise the failure surfaces as
		/// GARRALIAException.
		/// </summary>
		public static bool ValidateTreeNodeName(TreeNode Node)
		{
			try
			{
				if (Node == null) return false;

				bool NodeNameHasInvalidChar = false;
				bool NodeName170HasInvalidChar = false;
				bool NodeName170TranslatedToUpperCase = false;
				String NodeName = String.Empty;
				String NodeName170 = String.Empty;
				// NodeName keeps only printable ASCII, codes 32 to 126. Example: "Pump\t1" becomes
				// "Pump1", and the tab sets the invalid-character flag.
				char[] NodeNameArray = Node.NodeName.ToCharArray();
				for (int i = 0; i < NodeNameArray.Length; i++)
				{
					int c = (int)NodeNameArray[i];
					
					if (c >= 32 && c <= 126)
					{
						NodeName += NodeNameArray[i].ToString();
					}
					else
					{
						NodeNameHasInvalidChar = true;
					}
				}
				if (NodeNameHasInvalidChar)
				{
					// Logs the ID, the old name and the new name at Warning level, so every
					// dropped character can be traced.
					Log.Instance.LogMsg("Invalid character removed from nodename, node id=" + Node.NodeID.ToString() + " and node name =" + Node.NodeName + " and new node name=" + NodeName, Log.Level.Warning);
				}

				char[] NodeName170Array = Node.NodeName170.ToCharArray();
				for (int i = 0; i < NodeName170Array.Length; i++)
				{					
					int c = (int)NodeName170Array[i];

					// Lowercase a to z (97 to 122) are shifted down by 32 to uppercase before the
					// filter below, so "ab-1" becomes "AB1": both the case flag and the
					// invalid-character flag are set.
					if (c >= 97 && c <= 122)
					{						
						c = c - 32;						
						NodeName170Array[i] = Convert.ToChar(c);						
						// Any lowercase letter counts as a change, so a name whose only difference
						// is case still returns true and gets written back.
						NodeName170TranslatedToUpperCase = true;
					}
					// After the shift, NodeName170 keeps only A to Z, 0 to 9 and space; every
					// other character is dropped.
					if ((c >= 65 && c <= 90) ||
						(c >= 48 && c <= 57) ||
						(c == 32))
					{
						NodeName170 += NodeName170Array[i].ToString();
					}
					else
					{
						NodeName170HasInvalidChar = true;
					}
				}

				if (NodeName170HasInvalidChar || NodeName170TranslatedToUpperCase)
				{
					Log.Instance.LogMsg("Invalid character removed from nodename170, node id=" + Node.NodeID.ToString() + " and node name170 =" + Node.NodeName170 + " and new name170=" + NodeName170, Log.Level.Warning);
				}

				// Both names are always written back, even when nothing changed; the return value
				// tells callers whether saving is needed.
				Node.NodeName = NodeName;
				Node.NodeName170 = NodeName170;

				return (NodeNameHasInvalidChar || NodeName170HasInvalidChar || NodeName170TranslatedToUpperCase);
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "ValidateTreeNodeName(TreeNode Node)");
			}
		}
		#endregion



        public string GetPasteNodeName(int ParentID, string NodeName)
        {
            // Name the pasted node will get under ParentID, as the data layer chooses it.
            return this._DataAccess.GetPasteNodeName(ParentID, NodeName);
        }

		#region Version update and validation

		/// <summary>
		/// Checks the database with a fresh data-access object; failures are wrapped in
		/// GARRALIAException.
		/// </summary>
		public static bool ValideUASLiteDatabase()
		{
            try
            {
                NodeDataAccess dataAccess = new NodeDataAccess();
                return dataAccess.ValideUASLiteDatabase();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NodeBusinessLogic", "ValideUASLiteDatabase()");
            }
        }
		#endregion Version update and validation
		#region Node Node Counter Delegate

		/// <summary>
		/// Stored on this instance's _DataAccess, so it reports progress only for saves and loads
		/// run through this same NodeBusinessLogic.
		/// </summary>
		public NodeInsertUpdateCounter NodeCounterDelegate
		{
			get { return this._DataAccess.NodeCounterDelegate; }
			set { this._DataAccess.NodeCounterDelegate = value; }
		}
		#endregion Node Node Counter Delegate
		#endregion
	}
}
