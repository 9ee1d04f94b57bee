/*
 * Reads a data logger's binary dump into route, point and measurement frames, writes survey lists
 * out as a binary file for the logger, and saves downloaded measurements into the node tree.
 * ScanFile fills three frame lists. SaveDownloadedData later walks them and looks up each
 * measurement's route and point names in them, so a scan has to come first on the same instance.
 * Saving runs inside one transaction of the shared database and files each measurement either
 * under its upload node or under newly created rescue nodes. Progress goes through two replaceable
 * delegates, and each stored category raises NewCategoryAdded.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Resources;
using System.Transactions;

using Infragistics.Win.UltraWinTree;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Node;
using UltraWave_Suite.GARRALIA170.DLFrames;
using UltraWave_Suite.SurveyList;
using UltraWave_Suite.SurveyList.GARRALIA170Log;
using UltraWave_Suite.Persistency.DAL;

#endregion Using Directives

namespace UltraWave_Suite.GARRALIA170
{
    /// <summary>
    /// Holds the frames from the last ScanFile between calls, so one instance serves one scan and
    /// the save that follows it.
    /// </summary>
    class GARRALIA170Sync
    {
        #region "Delegates"
        public delegate void AddNewCategory(int CategoryID);
        /// <summary>
        /// The constructor sets this event to an empty handler, so the raises in
        /// SaveDownloadedData, which do not check for null, still work when no subscriber has been
        /// added.
        /// </summary>
        public event AddNewCategory NewCategoryAdded;
        /// <summary>
        /// These public delegate fields start as empty handlers. A caller replaces them to show
        /// progress, since ScanFile and SaveDownloadedData call them without a null check.
        /// </summary>
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBarSync170 m_DelegateSetupProgressBar;

        #endregion Delegates

        #region "Members"

        /// <summary>
        /// Frames in file order from the last ScanFile. Route frames give route names by number,
        /// and point frames give point names by route and memory number.
        /// </summary>
        private ArrayList RouteList;
        private ArrayList PointList;
        /// <summary>
        /// Measure frames are the records that get saved; SaveDownloadedData handles them in this
        /// order and sizes its progress bar by their count.
        /// </summary>
        private ArrayList MeasList;
        /// <summary>
        /// Localized message texts are looked up here by key with BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.GARRALIA170.GARRALIA170Strings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Used only to find the rescue root node.
        /// </summary>
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        #region "Enums and readonly members"
        public enum TransferDirection
        {
            Download,
            Upload,
        }
        #endregion

        /// <summary>
        /// Chosen at construction and exposed read-only through p_mode.
        /// </summary>
        private TransferDirection m_mode;
        #endregion Members

        #region "CTORs"

        /// <summary>
        /// Starts with empty frame lists and wires the event and both progress delegates to the
        /// empty handlers below, so every delegate this class calls is set.
        /// </summary>
        public GARRALIA170Sync(TransferDirection a_mode)
        {
            m_mode = a_mode;
            RouteList = new ArrayList();
            PointList = new ArrayList();
            MeasList = new ArrayList();
            NewCategoryAdded = new AddNewCategory(NewCategory_Added); // Start new category add to trigger update node function.
            m_DelegateSetupProgressBar = new DelegateSetupProgressBarSync170(SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(UpdateProgressBar);
        }
#region "DELEGATES"
        // This function gets triggered when a new category is added.
        private void NewCategory_Added(Int32 CategoryID)
        {

        }
        private void SetupProgressBar(int min, int max, int value, string textMsg)
        {
        }

        private void UpdateProgressBar(int value)
        {
        }
#endregion
        #endregion CTORs

        #region "Properties"

        /// <summary>
        /// The setter lets a caller swap in its own setup handler after construction; the update
        /// delegate has no property and is set through its public field.
        /// </summary>
        public DelegateSetupProgressBarSync170 p_DelegateSetupProgressBar
        {
            get { return m_DelegateSetupProgressBar; }
            set { m_DelegateSetupProgressBar = value; }
        }

        public TransferDirection p_mode
        {
            get { return m_mode; }
        }

        #endregion Properties

        #region "Public functions"
        /// <summary>
        /// Scan Input DataLogger file (bin), look for Measures
        /// </summary>
        public void ScanFile(string fileName)
        {
            // FileMode.Open needs the file to exist, otherwise File.Open throws before any list is
            // cleared.
            FileStream fStream = File.Open(fileName, FileMode.Open);

            m_DelegateSetupProgressBar(0, 0, 0, _ResManager.GetString("String67", BLShared.CurrentUICulture));

            // Clearing drops the frames of an earlier scan, so lookups and saves see only this
            // file.
            RouteList.Clear();
            PointList.Clear();
            MeasList.Clear();
            // Stops at the 0x1A byte, or after as many passes as the file has bytes.
            for (int i = 0; i < fStream.Length; i++)
            {
                byte b1;

                b1 = (byte)fStream.ReadByte();
                if (b1 == 0x1A) // end of transfer
                {
                    break;
                }

                switch ((byte)(b1 & 0xC0)) // record type
                {
                    case 0x00:
                        // Each frame gets the type byte and the stream itself, so any bytes its
                        // constructor reads belong to that record and are not seen by this loop as
                        // type bytes.
                        RouteList.Add(new RouteFrame(b1, fStream));
                        break;
                    case 0x40:
                        PointList.Add(new PointFrame(b1, fStream));
                        break;
                    case 0x80:
                        MeasList.Add(new MeasureFrame(b1, fStream));
                        break;
                    // The top two bits pick the frame kind: 00 route, 01 point, 10 measurement. A
                    // byte masking to 0xC0, such as 0xC5, is skipped on its own. At end of stream
                    // ReadByte gives -1, which the cast turns into 0xFF, so it also lands here.
                    default:
                        break;
                }
            }

            fStream.Close();
        }

        /// <summary>
        /// Writes the survey lists to a fixed file in the all-users public documents folder: one
        /// route frame per list, then one point frame per item of every list. Routes are numbered
        /// from 1 in list order, and points from 1 within each route. For lists of 3 and 2 items
        /// this writes routes (3 items, 1) and (2 items, 2), then points 1–3 of route 1 and 1–2 of
        /// route 2.
        /// </summary>
        public bool PrepareFile(List<SurveyList.SurveyList> SurveyLists)
        {
            bool success = false;

            int r, m, j;
            string RouteName;

            // FileMode.Create replaces any earlier file at this path, so only this call's frames
            // remain.
            FileStream fStream = File.Open(BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UASlite\\~GARRALIA170.bin", FileMode.Create);
            try
            {
                r = 0;
                m = 0;
                // All route frames go before any point frame; the two separate passes over
                // SurveyLists keep this order.
                for (j = 1; j <= SurveyLists.Count; j++)
                {
                    RouteName = SurveyLists[j-1].SurverListName;
                    // The item count is written as a 16-bit value.
                    RouteFrame rFrame = new RouteFrame(
                        (ushort)SurveyLists[j-1].SurveyListItems.Count,
                        (byte)j,
                        RouteName);

                    rFrame.Write(fStream);
                    r++;
                }

                // Write Point frames
                for (j = 1; j <= SurveyLists.Count; j++)
                {
                    RouteName = SurveyLists[j-1].SurverListName;
                    for (int i = 0; i < SurveyLists[j-1].SurveyListItems.Count; i++)
                    {
                        SurveyListItem sli = SurveyLists[j-1].SurveyListItems[i];
                        // The route number is truncated to a byte, so route 256 becomes 0.
                        PointFrame pFrame = new PointFrame(
                            (ushort)(i + 1),
                            (byte)j,
                            sli.TreeNodeName);
                        pFrame.Write(fStream);
                        m++;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Exceptions while writing are swallowed by the empty catch, so the result only
                // says whether any bytes were written. An empty SurveyLists, or a failure before
                // the first frame, gives false; a failure after some frames still gives true.
                success = fStream.Length > 0;
                fStream.Close();
            }

            return success;
        }

        /// <summary>
        /// Saves every scanned measurement in a single transaction. A measurement whose route and
        /// point have no upload node, whose node already holds measurements, or for which no
        /// category is made there, is placed under rescue nodes instead. Returns a message listing
        /// those routes, or an empty string when there are none.
        /// </summary>
        public string SaveDownloadedData(int serialNumber)
        {
            // SN is never null here; its Value is used for the lookup and the download node name.
            int? SN = serialNumber;
            // Route names whose measurements went to rescue, kept once each in first-seen order
            // for the closing message.
            List<string> listNotCompiledRoutes = new List<string>();
            string notCompiledRoutes = string.Empty;

            IDbTransaction Trans = null;
            DataManagerBusinessLogic dmBL = new DataManagerBusinessLogic();

            // The transaction is begun on the shared database. Its handle is then read back so
            // every node, category and measurement creation below can join it.
            DAShared.GetDatabase().BeginTransaction();
            Trans = DAShared.GetDatabase().CurrentTransaction;

            try
            {
                // Progress runs from 0 to the number of scanned measurements and advances by one
                // after each, whichever path that measurement took.
                m_DelegateSetupProgressBar(0, MeasList.Count, 0, _ResManager.GetString("String68", BLShared.CurrentUICulture));

                for (int i = 0; i < MeasList.Count; i++)
                {
                    MeasureFrame mF = (MeasureFrame)MeasList[i];
                    // Names come from the frames of the last ScanFile. Route 0 yields "000" and
                    // "POINT n", and a number with no matching frame yields an empty name.
                    string route = GetRouteName(mF.p_routeNumber);
                    string point = GetPointName(mF.p_routeNumber, mF.p_memoryNumber);

                    GARRALIA170LogBusinessLogic garralia170LBL = new GARRALIA170LogBusinessLogic();

                    // Rescue stays true unless the upload node is found exactly once, its
                    // children are not measurements and a category is made there.
                    bool Rescue = true;
                    // The upload node is looked up by the logger's serial number together with the
                    // route and point names.
                    int? uploadNodeID = garralia170LBL.RetrieveUploadNodeID(SN.Value, route, point);
                    if (uploadNodeID.HasValue)
                    {
                        // The node is loaded by ID; any row count other than one leaves Rescue
                        // true.
                        List<object> listObject = PersistenceFacade.GetInstance.Get(new TreeNode { NodeID = uploadNodeID }, TreeNode.className);
                        TreeNode treeNode = null;
                        if (listObject.Count == 1)
                        {
                            treeNode = (TreeNode)listObject[0];

                            NodeBusinessLogic bl = new NodeBusinessLogic();

                            // Reloads the node through NodeBusinessLogic to read its
                            // ChildNodeType.
                            if (bl.RetrieveTreeNode(treeNode.NodeID.Value).ChildNodeType != ChildType.Measurement)
                            {
                                // Rescue is cleared only when CreateCategory gives a category. When
                                // it returns null, the measurement takes the rescue path below and
                                // its route is reported.
                                MeasurementNode mn = dmBL.CreateCategory(mF.p_sensorType, mF.p_contactType.ToString(), mF.p_MFLType.ToString(), uploadNodeID.Value, Trans);
                                if (mn != null)
                                {
                                    dmBL.CreateMeasurement(mF.p_measure, mF.p_dateMeas, mn, SN);
                                    // Passes the new category's node ID to NewCategoryAdded; with
                                    // only the constructor's handler attached, nothing more
                                    // happens.
                                    NewCategoryAdded(Convert.ToInt32(mn.NodeID)); // Go Add category. 

                                    Rescue = false;
                                }
                            }
                        }
                    }

                    if (Rescue)
                    {
                        // The route is recorded before any rescue node is made, so it appears in
                        // the message even when building the rescue path fails below.
                        if (listNotCompiledRoutes.IndexOf(route) == -1)
                        {
                            listNotCompiledRoutes.Add(route);
                        }
                        // The rescue path under the rescue root is: a branch named
                        // BLShared.GARRALIA170BranchNodeName, a download node, the route node, the
                        // point node, then the category. Each failed step is logged and ends the
                        // path, so that measurement is not stored while the transaction goes on.
                        int? rescueNode = _NodeManager.RetrieveRescueNodeID();
                        if (rescueNode.HasValue)
                        {
                            // CreateNode is called again for every rescued measurement, inside the
                            // same transaction as the other writes.
                            int? branchNode = dmBL.CreateNode(BLShared.GARRALIA170BranchNodeName, String.Empty, rescueNode.Value, Trans);
                            if (!branchNode.HasValue)
                            {
                                Log.Instance.LogMsg("Error while rescue node creation, during download from GARRALIA170.", Log.Level.Error);
                            }
                            else
                            {
                                // Names the node by the short date in BLShared.PCCulture and the
                                // serial number, for example "Download @ <short date> - 12345" for
                                // serial 12345. DateTime.Now is read anew for each measurement.
                                int? aSN = dmBL.CreateNode(@"Download @ " + string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now) + " - " + SN.Value, String.Empty, branchNode.Value, Trans);
                                if (!aSN.HasValue)
                                {
                                    Log.Instance.LogMsg("Error while rescue node creation, during download from GARRALIA170.", Log.Level.Error);
                                }
                                else
                                {
                                    int? treenode1 = dmBL.CreateNode(route, String.Empty, aSN.Value, Trans);

                                    if (!treenode1.HasValue)
                                    {
                                        Log.Instance.LogMsg("Error while rescue node creation, during download from GARRALIA170.", Log.Level.Error);
                                    }
                                    else
                                    {
                                        int? treenode2 = dmBL.CreateNode(point, String.Empty, treenode1.Value, Trans);
                                        if (!treenode2.HasValue)
                                        {
                                            Log.Instance.LogMsg("Error while rescue node creation, during download from GARRALIA170.", Log.Level.Error);
                                        }
                                        else
                                        {
                                            MeasurementNode mn = dmBL.CreateCategory(mF.p_sensorType, mF.p_contactType.ToString(), mF.p_MFLType.ToString(), treenode2.Value, Trans);
                                            if (mn != null)
                                            {
                                                dmBL.CreateMeasurement(mF.p_measure, mF.p_dateMeas, mn, SN);
                                                NewCategoryAdded(Convert.ToInt32(mn.NodeID)); // Go Add category. 
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a rescue root the measurement is only logged and not stored;
                            // its route is still in the message.
                            Log.Instance.LogMsg("No structure actually loaded, could not create RESCUE nodes.", Log.Level.Error);
                        }
                    }
                    m_DelegateUpdateProgressBar(i + 1);
                }

                // Committed once, after the last measurement, so logged rescue failures do not
                // undo the rest.
                DAShared.GetDatabase().CommitTransaction();
            }
            catch
            {
                // Any exception rolls back every measurement saved so far, through the shared
                // database so that its transaction ends too, and reaches the caller.
                DAShared.GetDatabase().RollBackTransaction();
                throw;
            }
            finally
            {
                // Trans came from CurrentTransaction, so it is disposed after both commit and
                // rollback.
                if (Trans != null)
                {
                    Trans.Dispose();
                }
            }

            // With no rescued route the method returns the empty string set at the start.
            if (listNotCompiledRoutes.Count > 0)
            {
                // Any literal backslash-n pairs in the resource text become line breaks. The
                // routes follow, joined by ";" and a line break, with none after the last. Routes
                // A and B give the header, then "A;", a line break and "B".
                notCompiledRoutes = _ResManager.GetString("String69", BLShared.CurrentUICulture).Replace(@"\n", "\n");
                for (int i = 0; i < listNotCompiledRoutes.Count; i++)
                {
                    notCompiledRoutes += listNotCompiledRoutes[i];
                    if (i != listNotCompiledRoutes.Count - 1)
                    {
                        notCompiledRoutes += ";\n";
                    }
                }
            }

            return notCompiledRoutes;
        }
        #endregion Public functions

        #region "private functions"
        /// <summary>
        /// Returns the name of the first route frame with this number. Route 0 maps to "000"
        /// without a lookup, and a number with no frame gives an empty string.
        /// </summary>
        private string GetRouteName(int routeID)
        {
            string theName = string.Empty;

            if (routeID == 0)
            {
                theName = "000";
            }
            else
            {
                for (int i = 0; i < RouteList.Count; i++)
                {
                    RouteFrame r = (RouteFrame)RouteList[i];
                    if (r.p_fRouteN == routeID)
                    {
                        theName = r.p_fName;
                        break;
                    }
                }
            }

            return theName;
        }

        /// <summary>
        /// Both the route number and the memory number must match, so the same memory number under
        /// two routes stays apart. Route 0 gives "POINT " plus the memory number, e.g. "POINT 7",
        /// and no match gives an empty string.
        /// </summary>
        private string GetPointName(int routeID, int pointID)
        {
            string theName = string.Empty;

            if (routeID == 0)
            {
                theName = "POINT " + pointID;
            }
            else
            {
                for (int i = 0; i < PointList.Count; i++)
                {
                    PointFrame r = (PointFrame)PointList[i];
                    if (r.p_fRouteN == routeID && r.p_fMemN == pointID)
                    {
                        theName = r.p_fName;
                        break;
                    }
                }
            }

            return theName;
        }

        #endregion Private functions

        #region "Temporary for debug only"

        public void printListsToDebug()
        {
            for (int i = 0; i < RouteList.Count; i++)
            {
            }

            for (int i = 0; i < PointList.Count; i++)
            {
            }

            for (int i = 0; i < MeasList.Count; i++)
            {
            }
        }
        #endregion Temporary for debug only

        /// <summary>
        /// Builds a fresh list of 22 hex code strings in a fixed order on every call, so a caller
        /// can change its copy without affecting later calls.
        /// </summary>
        public List<string> GetSensor170List()
        {
            List<string> sensorType = new List<string>();

            sensorType.Add("0x0219");
            sensorType.Add("0x0229");
            sensorType.Add("0x0239");
            sensorType.Add("0x0209");

            sensorType.Add("0x0A03");
            sensorType.Add("0x0A01");
            sensorType.Add("0x0A02");
            sensorType.Add("0x0A04");
            sensorType.Add("0x0A05");

            sensorType.Add("0x0A00");
            sensorType.Add("0x020A");
            sensorType.Add("0x020B");
            sensorType.Add("0x0203");
            sensorType.Add("0x0202");
            sensorType.Add("0x0204");
            sensorType.Add("0x0205");
            sensorType.Add("0x0201");
            sensorType.Add("0x0209");

            sensorType.Add("0x0901");
            sensorType.Add("0x0601");
            sensorType.Add("0x0801");
            sensorType.Add("0x0901");

            return sensorType;
        }
    }
}
