using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.BackupRestore
{
    public partial class BacResBusinessLogic
    {
        /// <summary>
        /// What the last backup or restore did: its outcome, then the counts of the restored
        /// objects and the names of nodes it removed.
        /// </summary>
        public string Statistics
        {
            get
            {
                string Text = _OpStat == string.Empty ? string.Empty : _OpStat + "\n\n";
                Text += Line("z_msgstatmesnodes", _Counter.NewCategories) + Line("z_msgstatmesurs", _Counter.NewMeasurements) +
                        Line("z_msgstatalarms", _Counter.NewAlarms) + Line("z_msgstatoperators", _Counter.NewOperators) +
                        Line("z_msgstatsurveys", _Counter.NewSurveys) + Line("z_msgstatevents", _Counter.NewEvents) +
                        Line("z_msgstatLubricants", _Counter.NewGreaseTypes + _Counter.NewGreaseGunTypes);
                if (_Counter.DeletedNodeNames != string.Empty)
                    Text += "\n" + _ResManager.GetString("z_msgdeletednodes", BLShared.CurrentUICulture) + "\n" + _Counter.DeletedNodeNames;
                return Text;
            }
        }

        private string Line(string Key, int Count)
        {
            return _ResManager.GetString(Key, BLShared.CurrentUICulture) + " " + Count + "\n";
        }

        /// <summary>
        /// The node types a backup file can hold in a node's child list.
        /// </summary>
        private static XmlSerializer Serializer()
        {
            return new XmlSerializer(typeof(XMLData), new Type[] { typeof(DatabaseNode), typeof(Node.TreeNode), typeof(MeasurementNode) });
        }

        /// <summary>
        /// Writes the database's node tree, without readings, to FilePath.
        /// </summary>
        public bool CreateTreeStructureBackup(int DatabaseID, string FilePath)
        {
            return WriteBackup(FilePath, new NodeBusinessLogic().RetrieveEntireDatabaseForBackup(DatabaseID), null);
        }

        /// <summary>
        /// Writes the tree with all its readings as demonstration data. The database is stored
        /// under the reserved demo name, which no user database may take.
        /// </summary>
        public bool CreateDemodataTreeStructureBackup(int DatabaseID, string FilePath)
        {
            TreeStructure Tree = new NodeBusinessLogic().RetrieveEntireDatabaseForBackup(DatabaseID, true);
            if (Tree != null)
                Tree.DatabaseNode.NodeName = BLShared.DemoDatabaseName;
            return WriteBackup(FilePath, Tree, Tree == null ? null : Tree.Measurements);
        }

        /// <summary>
        /// Writes the tree with the readings taken from FromDate to ToDate, both days included.
        /// </summary>
        public bool CreateXMLDataBackup(int DatabaseID, string FilePath, DateTime FromDate, DateTime ToDate)
        {
            return CreateXMLDataBackup(DatabaseID, null, FilePath, FromDate, ToDate);
        }

        /// <summary>
        /// As above, keeping only the readings of the given categories when Categories is given.
        /// </summary>
        public bool CreateXMLDataBackup(int DatabaseID, List<MeasurementNode> Categories, string FilePath, DateTime FromDate, DateTime ToDate)
        {
            TreeStructure Tree = new NodeBusinessLogic().RetrieveEntireDatabaseForBackup(DatabaseID, true);
            if (Tree == null)
                return WriteBackup(FilePath, null, null);

            List<int?> CategoryIDs = Categories == null ? null : Categories.Where(c => c != null).Select(c => c.NodeID).ToList();
            Func<MeasurementBase, bool> Keep = m => m.MeasuredDateTime >= FromDate.Date && m.MeasuredDateTime < ToDate.Date.AddDays(1)
                                                    && (CategoryIDs == null || CategoryIDs.Contains(m.CategoryID));
            MeasureList Readings = Tree.Measurements;
            Readings.UltrasoundBasicMeasurements = Readings.UltrasoundBasicMeasurements.Where(Keep).Cast<BasicMeasurement>().ToList();
            Readings.AcousticBasicMeasurements = Readings.AcousticBasicMeasurements.Where(Keep).Cast<BasicMeasurement>().ToList();
            Readings.AccelerometerStaticMeasurements = Readings.AccelerometerStaticMeasurements.Where(Keep).Cast<AcceleroStaticMeasurement>().ToList();
            Readings.AccelerometerDynamicMeasurements = Readings.AccelerometerDynamicMeasurements.Where(Keep).Cast<AcceleroDynamicMeasurement>().ToList();
            Readings.UltrasoundExtendedMeasurements = Readings.UltrasoundExtendedMeasurements.Where(Keep).Cast<ExtendedMeasurement>().ToList();
            Readings.AcousticExtendedMeasurements = Readings.AcousticExtendedMeasurements.Where(Keep).Cast<ExtendedMeasurement>().ToList();
            Readings.HumidityMeasurements = Readings.HumidityMeasurements.Where(Keep).Cast<HumidityMeasurement>().ToList();
            Readings.RPMMeasurements = Readings.RPMMeasurements.Where(Keep).Cast<RPMMeasurement>().ToList();
            Readings.TempretureMeasurements = Readings.TempretureMeasurements.Where(Keep).Cast<TemperatureMeasurement>().ToList();
            Readings.MassFlowMeasurements = Readings.MassFlowMeasurements.Where(Keep).Cast<MFLMeasurement>().ToList();
            return WriteBackup(FilePath, Tree, Readings);
        }

        private bool WriteBackup(string FilePath, TreeStructure Tree, MeasureList Readings)
        {
            if (!ValidateData(FilePath))
                return false;
            if (Tree == null)
            {
                _OpStat = _ResManager.GetString("z_msgbackupfailed", BLShared.CurrentUICulture);
                return false;
            }
            Tree.Measurements = null;
            XMLData Data = new XMLData();
            Data.TreeStructure = Tree;
            Data.MeasureList = Readings;
            using (StreamWriter Writer = new StreamWriter(FilePath))
            {
                Serializer().Serialize(Writer, Data);
            }
            _OpStat = _ResManager.GetString("String1", BLShared.CurrentUICulture);
            return true;
        }

        /// <summary>
        /// Restores a tree backup: into the database of the same name when there is one, as a new
        /// database otherwise.
        /// </summary>
        public bool RestoreXMLDataBackup(string FilePath)
        {
            return RestoreBackup(FilePath);
        }

        /// <summary>
        /// Restores a measurement backup, readings included, the same way.
        /// </summary>
        public bool RestoreMeasurementsBackup(string FilePath)
        {
            return RestoreBackup(FilePath);
        }

        private bool RestoreBackup(string FilePath)
        {
            if (!ValidateData(FilePath))
                return false;
            XMLData Data;
            using (StreamReader Reader = new StreamReader(FilePath))
            {
                Data = (XMLData)Serializer().Deserialize(Reader);
            }
            TreeStructure Tree = Data.TreeStructure;
            LinkChildren(Tree.DatabaseNode, Tree);

            _Counter = new Statistics();
            NodeBusinessLogic NodeManager = new NodeBusinessLogic();
            bool SaveAsNew = !NodeManager.IsDatabaseExists(Tree.DatabaseNode.NodeName);
            return NodeManager.RestoreDatabaseBackup(Tree.DatabaseNode, false, SaveAsNew, Data.MeasureList, _Counter);
        }

        /// <summary>
        /// A backup keeps the nodes as flat lists; the restore walks them as a tree, so each node
        /// gets back its children in node order.
        /// </summary>
        private static void LinkChildren(NodeBase Parent, TreeStructure Tree)
        {
            Parent.ChildNodes = new List<NodeBase>();
            foreach (Node.TreeNode Child in Tree.TreeNodeList.Where(n => n.ParentID == Parent.NodeID).OrderBy(n => n.NodeOrder))
            {
                Parent.ChildNodes.Add(Child);
                LinkChildren(Child, Tree);
            }
            Parent.ChildNodes.AddRange(Tree.CategoryList.Where(n => n.ParentID == Parent.NodeID).OrderBy(n => n.NodeOrder));
            Parent.ChildNodeType = Parent.ChildNodes.Count == 0 ? NodeBusinessLogic.ChildNodeTypes.None
                : Parent.ChildNodes[0] is MeasurementNode ? NodeBusinessLogic.ChildNodeTypes.Category : NodeBusinessLogic.ChildNodeTypes.TreeNode;
        }
    }
}
