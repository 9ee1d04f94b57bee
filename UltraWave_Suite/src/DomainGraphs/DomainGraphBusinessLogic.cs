/*
 * Forwards domain graph requests from the UI to one DomainGraphDataAccess instance. It either
 * packs the caller's loose arguments into a GraphCursor, PeakComment or FrequencyBand object or
 * passes IDs straight through, and it returns the data layer's result unchanged. Every public
 * method wraps its body in a try/catch that turns any exception into a GARRALIAException with the
 * class name and a method signature string, so callers only ever see that one exception type. The
 * one step that is not a database call is the Yes/No confirmation shown before a frequency band is
 * deleted. That step makes DeleteFrequencyBand depend on a UI context and on the DomainStrings
 * resources.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UltraWave_Suite.Exceptions;
using UltraWave_Suite.FFT;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using UltraWave_Suite.Base_Classes;
using System.Resources;
using System.Reflection;

namespace UltraWave_Suite.DomainGraphs
{
    /// <summary>
    /// Passes cursor, peak comment and frequency band calls to DomainGraphDataAccess. Any failure
    /// is rethrown as GARRALIAException carrying the class and method name.
    /// </summary>
    public class DomainGraphBusinessLogic
    {
        #region Member Variables
        /// <summary>
        /// Created once per business logic object and shared by every instance method; the static
        /// VersionUpdate does not use it and builds its own DomainGraphDataAccess.
        /// </summary>
        DomainGraphDataAccess _DataAccess = new DomainGraphDataAccess();
        /// <summary>
        /// Only read by DeleteFrequencyBand, which looks up the confirmation text and caption here
        /// for BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.DomainGraphs.DomainStrings", Assembly.GetExecutingAssembly());
        #endregion

        #region Enumerations
        /// <summary>
        /// Says which of the four cursors a GraphCursor is; together with NodeID and MeasurementID
        /// it selects the cursor in SaveGraphCursor, the three-argument DeleteGraphCursor and
        /// RetrieveGraphCursor.
        /// </summary>
        public enum CursorTypes
        {
            Marker_One = 0,
            Marker_Two = 1,
            Delta_One = 2,
            Delta_Two = 3
        }

        /// <summary>
        /// Named values for the int SpecialFFTFunction parameter of the peak comment methods; those
        /// methods take a plain int, so a caller casts, e.g.
        /// (int)SpecialFFTFunction.VibrationVelocity gives 1.
        /// </summary>
        public enum SpecialFFTFunction
        {
            None = 0,
            VibrationVelocity = 1
        }

        public enum DomainGraphs
        {
            TimeDomain = 0,
            FreqDomain = 1,
            None = 2 //Used to indicate we are passing both, or the graph is not defined
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the database objects. Returns true or throws GARRALIAException; it never returns
        /// false.
        /// </summary>
        public bool InitializeCursorCordinate()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "InitializeCursorCordinate()");
            }
        }

        /// <summary>
        /// Static so it can run without an instance; it creates a throwaway DomainGraphDataAccess,
        /// returns its answer for CurrentVersion and wraps any failure like the instance methods
        /// do.
        /// </summary>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                DomainGraphDataAccess objDomainGraph = new DomainGraphDataAccess();
                return objDomainGraph.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphBusinessLogic", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #region Graph Cursor Mgmt
        /// <summary>
        /// Builds a new GraphCursor from the arguments and saves it with the data layer flag false;
        /// AttachAndSaveGraphCursor makes the same call with a caller-built cursor and the flag
        /// true. No cursor ID is set here, and TimeValue is passed without any range check.
        /// </summary>
        public bool SaveGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID, double TimeValue, string Comment)
        {
            try
            {
                GraphCursor cursor = new GraphCursor();
                cursor.CursorType = CursorType;
                cursor.NodeID = NodeID;
                cursor.MeasurementID = MeasurementID;
                cursor.CursorTimeValue = TimeValue;
                cursor.CursorComment = Comment;
                return _DataAccess.SaveGraphCursor(cursor, false);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "SaveGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID, double TimeValue, string Comment)");
            }
        }

        /// <summary>
        /// Takes a cursor the caller has already filled in, so every field the caller leaves unset
        /// reaches the data layer as it is.
        /// </summary>
        public bool AttachAndSaveGraphCursor(GraphCursor cursor)
        {
            try
            {
                return _DataAccess.SaveGraphCursor(cursor, true);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "AttachAndSaveGraphCursor(GraphCursor cursor)");
            }
        }

        /// <summary>
        /// Only the cursor ID and the new time value are passed on, so no other cursor field is
        /// supplied by this method.
        /// </summary>
        public bool UpdateGraphCursor(int CurosrID, double TimeValue)
        {
            try
            {
                return _DataAccess.UpdateGraphCursor(CurosrID, TimeValue);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "UpdateGraphCursor(int CurosrID, double TimeValue)");
            }
        }

        /// <summary>
        /// Selects the cursor by type, node and measurement rather than by ID; the temporary
        /// GraphCursor carries just those three fields, and its time and comment stay at their
        /// defaults.
        /// </summary>
        public bool DeleteGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID)
        {
            try
            {
                GraphCursor cursor = new GraphCursor();
                cursor.CursorType = CursorType;
                cursor.NodeID = NodeID;
                cursor.MeasurementID = MeasurementID;
                return _DataAccess.DeleteGraphCursor(cursor);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "DeleteGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID)");
            }
        }

        /// <summary>
        /// Overload for when the caller already holds the cursor's database ID.
        /// </summary>
        public bool DeleteGraphCursor(int CurosrID)
        {
            try
            {
                return _DataAccess.DeleteGraphCursor(CurosrID);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "DeleteGraphCursor(int CurosrID)");
            }
        }

        //Retrieves ALL cursors for a node
        public List<GraphCursor> RetrieveGraphCursors(int NodeID)
        {
            try
            {
                return _DataAccess.GetCursors(NodeID);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            }
        }

        public GraphCursor RetrieveGraphCursor(CursorTypes CuresorType, int NodeID, int MeasurementID)
        {
            // Starts as null, and the method returns whatever GetCursor hands back, including
            // null, without substituting a cursor.
            GraphCursor gc = null;
            try
            {
                gc = _DataAccess.GetCursor(CuresorType, NodeID, MeasurementID);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            }

            return gc;
        }
        #endregion
        #region FFT Peak Comment Mgmt
        /// <summary>
        /// Packs the peak position, the label position and the text into one PeakComment for the
        /// wave file. SpecialFFTFunction is stored as given, and it is the same number that the
        /// two-argument RetrievePeakComments and DeletePeakComments overloads receive.
        /// </summary>
        public bool SavePeakComment(
                                     int WaveFileID,
                                     double PeakXCordinate,
                                     double PeakYCordinate,
                                     double CommentXCordinate,
                                     double CommentYCordinate,
                                     string CommentText,
                                     int SpecialFFTFunction
                                   )
        {
            try
            {
                PeakComment comment = new PeakComment();
                comment.WaveID = WaveFileID;
                comment.PeakXCordinate = PeakXCordinate;
                comment.PeakYCordinate = PeakYCordinate;
                comment.CommentXCordinate = CommentXCordinate;
                comment.CommentYCordinate = CommentYCordinate;
                comment.CommentText = CommentText;
                comment.SpecialFFTFunction = SpecialFFTFunction;
                return _DataAccess.SavePeakComment(comment);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "SavePeakComment(int WaveFileID, int PeakXCordinate, int PeakYCordinate, int CommentXCordinate, int CommentYCordinate, int CommentHeight, int CommentWidth, string CommentText, int SpecialFFTFunction)");
            }
        }

        /// <summary>
        /// Passes only the wave file ID, so no SpecialFFTFunction value narrows the request, unlike
        /// the overload below.
        /// </summary>
        public List<PeakComment> RetrievePeakComments(int WaveFileID)
        {
            try
            {
                return _DataAccess.GetPeakComments(WaveFileID);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "RetrievePeakComments(int WaveFileID)");
            }
        }

        public List<PeakComment> RetrievePeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            try
            {
                return _DataAccess.GetPeakComments(WaveFileID, SpecialFFTFunction);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "RetrievePeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
        }

        /// <summary>
        /// Both the wave file and the SpecialFFTFunction value are passed, so a delete with 1 is a
        /// different request to the data layer from a delete with 0 for the same file.
        /// </summary>
        public bool DeletePeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            try
            {
                return _DataAccess.DeletePeakComments(WaveFileID, SpecialFFTFunction);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "DeletePeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
        }
        #endregion

        #endregion

        #region Frequency Bands
        /// <summary>
        /// Creates a band for a measurement without a BandID. The limits and ColorAlpha are passed
        /// without checks, and the alpha travels separately from BandColor rather than being folded
        /// into it.
        /// </summary>
        public bool SaveFrequencyBand(int MeasurementID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)
        {
            try
            {
                FrequencyBand fb = new FrequencyBand();
                fb.MeasurementID = MeasurementID;
                fb.BandName = BandName;
                fb.LowerFrequencyLimit = LowerFrequencyLimit;
                fb.UpperFrequencyLimit = UpperFrequencyLimit;
                fb.BandColor = BandColor;
                fb.ColorAlphaValue = ColorAlpha;
                return _DataAccess.SaveFrequencyBand(fb);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphBusinessLogic", "SaveFrequencyBand(int MeasurementID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)");
            }
        }

        /// <summary>
        /// Same as SaveFrequencyBand but keyed by BandID, so MeasurementID is left unset on the
        /// object passed down.
        /// </summary>
        public bool UpdateFrequencyBand(int BandID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)
        {
            try
            {
                FrequencyBand fb = new FrequencyBand();
                fb.BandID = BandID;
                fb.BandName = BandName;
                fb.LowerFrequencyLimit = LowerFrequencyLimit;
                fb.UpperFrequencyLimit = UpperFrequencyLimit;
                fb.BandColor = BandColor;
                fb.ColorAlphaValue = ColorAlpha;

                return _DataAccess.UpdateFrequencyBand(fb);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "DomainGraphBusinessLogic", "UpdateFrequencyBand(int BandID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)");
            }
        }

        /// <summary>
        /// Shows a modal Yes/No box before deleting, so this must run where a message box can be
        /// shown. No returns false without calling the data layer, and Yes returns the data layer's
        /// own result, so a false alone doesn't tell the caller which of the two happened.
        /// </summary>
        public bool DeleteFrequencyBand(int BandID)
        {
            try
            {
                //Display alert dialog confirming this delete operation
                if (MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture), _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return _DataAccess.DeleteFrequencyBand(BandID);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "DeleteFrequencyBand(int BandID)");
            }
        }

        /// <summary>
        /// Asks the data layer for a default band name for the measurement and returns the string
        /// unchanged.
        /// </summary>
        public string RetrieveDefaultBandName(int MeasurementID)
        {
            try
            {
                return _DataAccess.GetDefaultBandName(MeasurementID);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "RetrieveDefaultBandName(int MeasurementID)");
            }
        }

        /// <summary>
        /// Fetches a single band by the same ID that UpdateFrequencyBand and DeleteFrequencyBand
        /// use.
        /// </summary>
        public FrequencyBand RetrieveFrequencyBand(int BandID)
        {
            try
            {
                return _DataAccess.GetFrequencyBand(BandID);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "RetrieveFrequencyBand(int BandID)");
            }
        }

        /// <summary>
        /// Lists all bands for one measurement, the same ID SaveFrequencyBand stores on a new band.
        /// </summary>
        public List<FrequencyBand> RetrieveFrequencyBands(int MeasurementID)
        {
            try
            {
                return _DataAccess.GetFrequencyBands(MeasurementID);
            }
            catch (Exception exp)
            {
                throw new GARRALIAException(exp.Message, "DomainGraphBusinessLogic", "RetrieveFrequencyBands(int MeasurementID)");
            }
        } 
        #endregion
    }
}
