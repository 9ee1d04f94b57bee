/*
 * Backs the trending graph form's cursor and comment toolbar and menu handlers. It exports the
 * loaded wave stream to a .wav file, edits the Y-axis range, and loads and saves peak comments,
 * scaling their Y values by a unit multiplier taken from the system settings. It stores marker and
 * delta cursor positions and removes marker, delta and periodic cursors from both the screen and
 * the database, and it opens or reuses linked frequency-domain and time-domain graph windows for
 * the same category and measurement. All of this shares _WaveFile, the pane myPane, the per-cursor
 * shown flags and three int-keyed dictionaries of comment graph objects. Most handlers report
 * errors in a message box and the log; the export, Y-axis and comment-loading methods instead
 * rethrow them as GARRALIAException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

using ZedGraph;
using CrystalDecisions.Shared;
using Infragistics.Win.UltraWinEditors;
using GARRALIA.SharedClasses;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.FFT;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Measurement;
using System.Linq;

namespace UltraWave_Suite.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {
        /// <summary>
        /// Copies the whole loaded wave stream into a file the user picks. Nothing happens without
        /// write rights or a loaded wave file.
        /// </summary>
        private void tbTDExportWave_Click(object sender, EventArgs e)
        {
            try
            {
                // The rights check comes before anything else, so a user without write rights sees
                // no save dialog at all.
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }
                if (_WaveFile == null)
                {
                    return;
                }
                // A wave file whose stream is null is skipped silently, with no dialog shown.
                Stream stream = _WaveFile.WaveFileStream;

                if (stream != null)
                {
                    // The filter limits the dialog to .wav files. It is set on every click,
                    // replacing any filter that another handler set on the shared saveFileDialog1.
                    saveFileDialog1.Filter = "Wave Files (*.wav)|*.wav";
                    DialogResult saveResult = saveFileDialog1.ShowDialog();
                    // A cancelled dialog leaves FileName as it was, so the export runs only when
                    // the dialog is confirmed with a non-empty name.
                    if (saveResult == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                    {
                        string s = saveFileDialog1.FileName.ToString();
                        // The position is reset because the stream may already have been read for
                        // plotting. Reading from its current position could then return nothing or
                        // only the tail of the data.
                        stream.Position = 0;
                        // The buffer is sized from the stream length cast to int, so the copy is
                        // bounded by the int range. The same cast length is used for the read and
                        // the write.
                        byte[] buffer = new byte[(int)stream.Length];
                        stream.Read(buffer, 0, (int)stream.Length);

                        // FileMode.Create overwrites a file that already exists at the chosen
                        // path, so confirming the dialog replaces that file's contents.
                        FileStream f = new FileStream(s, FileMode.Create, FileAccess.Write);
                        f.Write(buffer, 0, (int)stream.Length);
                        f.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike most handlers in this form, this one does not show the error. It wraps
                // only the message in a GARRALIAException with the form and method names and
                // throws it to the caller.
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "tbTDExportWave_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Lets the user type new Y-axis limits for the graph. Nothing happens when no wave file is
        /// loaded.
        /// </summary>
        private void tsYAxisValues_Click(object sender, EventArgs e)
        {

            try
            {
                if (_WaveFile == null)
                {
                    return;
                }

                // The dialog gets the current display mode and is seeded with the pane's present
                // Y-axis limits, so leaving them untouched keeps the scale as it is.
                frmYValues frmYvalue = new frmYValues(_CurrentMode);
                frmYvalue.MaxValue = myPane.YAxis.Scale.Max;
                frmYvalue.MinValue = myPane.YAxis.Scale.Min;
                frmYvalue.ShowDialog();

                // The new limits are applied only when the dialog's bChanged flag is set.
                // Invalidate then makes the graph control redraw with the new scale.
                if (frmYvalue.bChanged)
                {
                    myPane.YAxis.Scale.Max = frmYvalue.MaxValue;
                    myPane.YAxis.Scale.Min = frmYvalue.MinValue;
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {

                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "tsYAxisValues_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Reads the stored peak comments for the loaded wave file and the current special FFT
        /// function and draws each one through AddComment. For extended accelerometer data, the
        /// stored Y values are first multiplied by a factor for the configured velocity or
        /// acceleration unit. This undoes the division that SavePointComments applies when it
        /// writes them.
        /// </summary>
        private void LoadSavedPointComments(SensorBusinessLogic.SensorGroups type)
        {
            try
            {
                // Records whether at least one comment was drawn, so the graph is repainted only
                // when something was added.
                bool isLoaded = false;

                if (_WaveFile != null)
                {
                    DomainGraphBusinessLogic _DLL = new DomainGraphBusinessLogic();

                    // The key is the wave file ID plus _SpecialFFTFunction.GetHashCode().
                    // SavePointComments and RemovePointComments use the same pair, so comments
                    // saved under one special function are loaded only under that function.
                    List<PeakComment> comments = _DLL.RetrievePeakComments(Convert.ToInt32(_WaveFile.WaveFileID),
                                                                          _SpecialFFTFunction.GetHashCode());
                    // The multiplier stays 1 unless the unit branches below pick another factor.
                    // With 1, stored Y values are drawn unchanged.
                    double multiplier = 1;

                    // Unit scaling applies only to extended accelerometer data, and only when
                    // there is at least one comment. An empty list skips the settings lookups.
                    if (comments.Count() > 0 && type == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        // The velocity branch switches to inches per second only when the stored
                        // setting parses to 1. Any other number keeps the multiplier at 1.
                        if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                        {
                            SysConfigBusinessLogic _SysDLL = new SysConfigBusinessLogic();

                            string velocityUnit = _SysDLL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

                            // An empty setting means no unit was chosen, leaving the multiplier at
                            // 1. A non-numeric setting makes Convert.ToInt32 throw, which ends up
                            // in the GARRALIAException below.
                            if (velocityUnit != string.Empty)
                            {
                                if (Convert.ToInt32(velocityUnit) == 1)
                                {
                                    multiplier = BLShared.InchesPerSec;
                                }
                            }
                        }
                        else
                        {
                            // Every special function other than vibration velocity takes the
                            // acceleration-unit branch.
                            SysConfigBusinessLogic _SysDLL = new SysConfigBusinessLogic();

                            string accelerationUnit = _SysDLL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

                            if (accelerationUnit != string.Empty)
                            {
                                // The setting's integer is cast to AccelerationUnits. Only the
                                // millimetre and inch per second squared values change the
                                // multiplier; any other value leaves it at 1.
                                SensorBusinessLogic.AccelerationUnits unit = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(accelerationUnit);

                                if (unit == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                                {
                                    multiplier = BLShared.MillimeterPerSecSquared;
                                }
                                else if (unit == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                                {
                                    multiplier = BLShared.InchPerSecSquared;
                                }
                            }
                        }
                    }

                    // Only the Y coordinates of the peak point and of the comment label are
                    // scaled. Both X coordinates are passed as stored. For example, with a
                    // multiplier m, a stored peak Y of y is drawn at y * m.
                    for (int i = 0; i < comments.Count; i++)
                    {
                        AddComment(Convert.ToDouble(comments[i].PeakXCordinate),
                                   Convert.ToDouble(comments[i].PeakYCordinate) * multiplier,
                                   Convert.ToDouble(comments[i].CommentXCordinate),
                                   Convert.ToDouble(comments[i].CommentYCordinate) * multiplier,
                                   comments[i].CommentText);

                        if (!isLoaded)
                        {
                            isLoaded = true;
                        }
                    }

                    // Invalidate runs once after the loop rather than once per comment, and not at
                    // all for an empty list.
                    if (isLoaded)
                    {
                        zedGraphControl.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including a non-numeric unit setting, are rethrown as GARRALIAException
                // and not shown here.
                throw new GARRALIAException(ex.Message, "frmDynamicTrending", "LoadSavedPointComments()");
            }
        }
        /// <summary>
        /// Writes the X position of each visible cursor for the wave file's category and
        /// measurement. Cursors that are not shown are not written and not deleted here; the Remove
        /// methods handle deletion.
        /// </summary>
        private void SaveCursors()
        {
            try
            {
                if (_WaveFile == null)
                {
                    return;
                }

                DomainGraphBusinessLogic _DLL =
                    new DomainGraphBusinessLogic();

                // Marker comments are trimmed before they are saved. The X value is read from the
                // marker line's location on the pane.
                if (_MarkerOneShowed)
                {
                    _DLL.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One,
                                        Convert.ToInt32(_WaveFile.CategoryID),
                                        Convert.ToInt32(_WaveFile.MeasurementID),
                                        _MarkerOneLine.Location.X,
                                        _MarkerOneComment.Trim());
                }

                if (_MarkerTwoShowed)
                {
                    _DLL.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two,
                                        Convert.ToInt32(_WaveFile.CategoryID),
                                        Convert.ToInt32(_WaveFile.MeasurementID),
                                        _MarkerTwoLine.Location.X,
                                        _MarkerTwoComment.Trim());
                }

                // The two delta lines are always saved as a pair with empty comments, since one
                // _DeltaShowed flag covers both.
                if (_DeltaShowed)
                {
                    _DLL.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One,
                                        Convert.ToInt32(_WaveFile.CategoryID),
                                        Convert.ToInt32(_WaveFile.MeasurementID),
                                        _DeltaOneLine.Location.X,
                                        "");

                    _DLL.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two,
                                        Convert.ToInt32(_WaveFile.CategoryID),
                                        Convert.ToInt32(_WaveFile.MeasurementID),
                                        _DeltaTwoLine.Location.X,
                                        "");
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged, not rethrown, so a failed save does not stop
                // whatever called SaveCursors.
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Opens a frequency-domain graph for the same category and measurement. When the
        /// time-domain graph is zoomed, only the visible points are used; an existing window is
        /// reused only when it fits the current zoom state.
        /// </summary>
        private void tsFreqDomainFromTimeDomain_Click(object sender, EventArgs e)
        {
            try
            {
                // The timestamp is taken on entry, before any check, so it is set even when the
                // method returns early.
                _startChrono = DateTime.Now;

                if (_WaveFile == null)
                {
                    return;
                }

                if (!LicenseLogic.p_UASLiteLicense)
                {
                    return;
                }

                frmDynamicTrending frmDynamicTrending = null;

                // DomainGraph looks up an already open frequency-domain window registered for this
                // category and measurement, and returns null when there is none.
                frmDynamicTrending =
                        DomainGraph.FindFrequencyDomainGraph(Convert.ToInt32(_WaveFile.CategoryID),
                                                                      Convert.ToInt32(_WaveFile.MeasurementID));
                if (frmDynamicTrending != null)
                {
                    // A full-range FFT window is replaced when this graph is zoomed, because the
                    // user now wants the FFT of the visible range only.
                    if (frmDynamicTrending.IsFullFTTGraph && zedGraphControl.GraphPane.IsZoomed)
                    {
                        frmDynamicTrending.Close();
                        frmDynamicTrending = null;
                    }
                    else
                    {
                        // A window that is not a full FFT graph was built from an earlier zoom
                        // range, so it is always closed. The only window kept is a full FFT graph
                        // while this graph is not zoomed, which is brought to the front.
                        if (!frmDynamicTrending.IsFullFTTGraph)
                        {
                            frmDynamicTrending.Close();
                            frmDynamicTrending = null;
                        }
                    }
                }

                if (frmDynamicTrending == null)
                {
                    if (zedGraphControl.GraphPane.IsZoomed)
                    {
                        //We need to cut the data to display
                        List<PointPair> list = ((List<PointPair>)originallist).FindAll(p => p.X >= zedGraphControl.GraphPane.XAxis.Scale.Min && p.X <= zedGraphControl.GraphPane.XAxis.Scale.Max);

                        // The filtered points are copied into a PointPairList for the new form's
                        // constructor. The X range test is inclusive; for example, with the axis
                        // at 0.2 to 0.5, points at exactly 0.2 and 0.5 are kept.
                        PointPairList ppl = new PointPairList();
                        ppl.AddRange(list);

                        // The temporary list is cleared once its points are in ppl, since ppl
                        // holds its own references.
                        list.Clear();
                        list = null;

                        // The zoomed case passes the cut point list to the new form. The unzoomed
                        // case below passes DynamicMode.FrequencyDomain and builds from the whole
                        // wave file.
                        frmDynamicTrending = new frmDynamicTrending(_WaveFile, DisplayMode.Graph, ppl, SpecialFFTFunction.None);
                    }
                    else
                    {
                        frmDynamicTrending = new frmDynamicTrending(DynamicMode.FrequencyDomain, _WaveFile, DisplayMode.Graph, SpecialFFTFunction.None);
                    }
                    // The new window inherits this form's Tag and MDI parent, so it opens inside
                    // the same main window.
                    frmDynamicTrending.Tag = Tag;
                    frmDynamicTrending.MdiParent = MdiParent;

                    // Registering the window before Show lets a later click find it through
                    // FindFrequencyDomainGraph instead of opening a duplicate.
                    DomainGraph.AddFrequencyDomainGraph(frmDynamicTrending);

                    frmDynamicTrending.Show();
                }
                else
                {
                    frmDynamicTrending.BringToFront();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Hides marker one and clears its fields. Returns true only when the marker was shown, so
        /// callers repaint only on change. Its stored position is deleted only in time-domain mode;
        /// other modes keep it in the database.
        /// </summary>
        private bool RemoveMarkerOne()
        {
            bool hasRemoved = false;

            try
            {
                if (_MarkerOneShowed)
                {
                    // The stored cursor row is deleted only in time-domain mode. In other modes
                    // the marker disappears from the screen but its saved position stays.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        DomainGraphBusinessLogic _DLL =
                        new DomainGraphBusinessLogic();

                        _DLL.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One,
                                                Convert.ToInt32(_WaveFile.CategoryID),
                                                Convert.ToInt32(_WaveFile.MeasurementID));
                    }

                    _MarkerOneShowed = false;

                    _MarkerOneComment = string.Empty;

                    lblMTimeOne.Visible = false;
                    txtMOneTime.Text = string.Empty;
                    txtMOneTime.Visible = false;

                    txtMOneValue.Text = string.Empty;
                    txtMOneValue.Visible = false;

                    lblM1YUnit.Visible = false;
                    lblM2XUnit.Visible = false;

                    // The tsTimeDomain item stays visible while marker two is still shown, since
                    // it belongs to both markers.
                    if (!_MarkerTwoShowed)
                    {
                        tsTimeDomain.Visible = false;
                    }

                    // Removing the text and line from GraphObjList takes them off the pane. The
                    // caller must still invalidate the control before the change is drawn.
                    myPane.GraphObjList.Remove(_MarkerOneText);
                    myPane.GraphObjList.Remove(_MarkerOneLine);

                    hasRemoved = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

            return hasRemoved;
        }
        /// <summary>
        /// Same steps as RemoveMarkerOne for marker two, with the same time-domain-only database
        /// delete.
        /// </summary>
        private bool RemoveMarkerTwo()
        {
            bool hasRemoved = false;

            try
            {
                if (_MarkerTwoShowed)
                {
                    // As with marker one, the database row is removed only in time-domain mode.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        DomainGraphBusinessLogic _DLL =
                        new DomainGraphBusinessLogic();

                        _DLL.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two,
                                                Convert.ToInt32(_WaveFile.CategoryID),
                                                Convert.ToInt32(_WaveFile.MeasurementID));
                    }

                    _MarkerTwoShowed = false;

                    _MarkerTwoComment = string.Empty;

                    lblMTimeTwo.Visible = false;
                    txtMTwoTime.Text = string.Empty;
                    txtMTwoTime.Visible = false;

                    txtMTwoValue.Text = string.Empty;
                    txtMTwoValue.Visible = false;

                    lblM2XUnit.Visible = false;
                    lblM2YUnit.Visible = false;

                    // The tsTimeDomain item is hidden only once neither marker is shown.
                    if (!_MarkerOneShowed)
                    {
                        tsTimeDomain.Visible = false;
                    }

                    myPane.GraphObjList.Remove(_MarkerTwoText);
                    myPane.GraphObjList.Remove(_MarkerTwoLine);

                    hasRemoved = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

            return hasRemoved;
        }
        /// <summary>
        /// Removes both delta cursors together, including their gap fields and toolbar. Stored
        /// positions are deleted only in time-domain mode.
        /// </summary>
        private bool RemoveDelta()
        {
            bool hasRemoved = false;

            try
            {
                if (_DeltaShowed)
                {
                    // Both delta rows are deleted together, matching SaveCursors, which always
                    // stores them as a pair.
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        DomainGraphBusinessLogic _DLL =
                        new DomainGraphBusinessLogic();

                        _DLL.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One,
                                                Convert.ToInt32(_WaveFile.CategoryID),
                                                Convert.ToInt32(_WaveFile.MeasurementID));

                        _DLL.DeleteGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two,
                                                Convert.ToInt32(_WaveFile.CategoryID),
                                                Convert.ToInt32(_WaveFile.MeasurementID));
                    }

                    _DeltaShowed = false;

                    lblDeltaTimeOne.Visible = false;
                    txtDeltaTimeOne.Text = "";
                    txtDeltaTimeOne.Visible = false;

                    txtDeltaValueOne.Text = "";
                    txtDeltaValueOne.Visible = false;

                    lblDeltaTimeTwo.Visible = false;
                    txtDeltaTimeTwo.Text = "";
                    txtDeltaTimeTwo.Visible = false;

                    txtDeltaValueTwo.Text = "";
                    txtDeltaValueTwo.Visible = false;

                    lblDeltaGap.Visible = false;
                    txtDeltaGap.Text = "";
                    txtDeltaGap.Visible = false;

                    lbldelta2.Visible = false;
                    txtdelta2.Text = "";
                    txtdelta2.Visible = false;

                    // toolStrip1 holds the delta readouts, so it is hidden together with them.
                    toolStrip1.Visible = false;

                    myPane.GraphObjList.Remove(_DeltaOneLine);
                    myPane.GraphObjList.Remove(_DeltaOneText);
                    myPane.GraphObjList.Remove(_DeltaTwoLine);
                    myPane.GraphObjList.Remove(_DeltaTwoText);

                    hasRemoved = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

            return hasRemoved;
        }
        /// <summary>
        /// Clears the six periodic cursors, their readouts and toolStrip2. It returns true only
        /// when periodic cursors were shown. No database delete is made here, since SaveCursors
        /// never stores periodic cursors.
        /// </summary>
        private bool RemovePeriodic()
        {
            bool hasRemoved = false;

            try
            {
                if (_PeriodicShowed)
                {
                    _PeriodicShowed = false;

                    lblPOne.Visible = false;
                    txtPOne.Text = "";
                    txtPOne.Visible = false;
                    txtPOneVal.Text = "";
                    txtPOneVal.Visible = false;

                    lblPTwo.Visible = false;
                    txtPTwo.Text = "";
                    txtPTwo.Visible = false;
                    txtPTwoVal.Text = "";
                    txtPTwoVal.Visible = false;

                    lblPThree.Visible = false;
                    txtPThree.Text = "";
                    txtPThree.Visible = false;
                    txtPThreeVal.Text = "";
                    txtPThreeVal.Visible = false;

                    lblPFour.Visible = false;
                    txtPFour.Text = "";
                    txtPFour.Visible = false;
                    txtPFourVal.Text = "";
                    txtPFourVal.Visible = false;

                    lblPFive.Visible = false;
                    txtPFive.Text = "";
                    txtPFive.Visible = false;
                    txtPFiveVal.Text = "";
                    txtPFiveVal.Visible = false;

                    lblPSix.Visible = false;
                    txtPSix.Text = "";
                    txtPSix.Visible = false;
                    txtPSixVal.Text = "";
                    txtPSixVal.Visible = false;

                    lblPSec.Visible = false;
                    lblPDt.Visible = false;
                    txtPDt.Text = "";
                    txtPDt.Visible = false;

                    toolStrip2.Visible = false;

                    // All six periodic lines and labels are removed; every one of them is drawn
                    // whenever _PeriodicShowed is set.
                    myPane.GraphObjList.Remove(_POneLine);
                    myPane.GraphObjList.Remove(_POneText);
                    myPane.GraphObjList.Remove(_PTwoLine);
                    myPane.GraphObjList.Remove(_PTwoText);
                    myPane.GraphObjList.Remove(_PThreeLine);
                    myPane.GraphObjList.Remove(_PThreeText);
                    myPane.GraphObjList.Remove(_PFourLine);
                    myPane.GraphObjList.Remove(_PFourText);
                    myPane.GraphObjList.Remove(_PFiveLine);
                    myPane.GraphObjList.Remove(_PFiveText);
                    myPane.GraphObjList.Remove(_PSixLine);
                    myPane.GraphObjList.Remove(_PSixText);

                    hasRemoved = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

            return hasRemoved;
        }
        /// <summary>
        /// The graph is repainted only when RemoveMarkerOne reports that a marker was actually
        /// removed. The two handlers below follow the same pattern for marker two and the delta and
        /// periodic cursors.
        /// </summary>
        private void removeMarkerOneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (RemoveMarkerOne())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        private void removeMarkerTwoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (RemoveMarkerTwo())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        private void removeDeltaCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (RemoveDelta())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        private void removePeriodicCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (RemovePeriodic())
                {
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Asks for confirmation, then removes every visible cursor kind at once. When no cursor is
        /// shown, no question is asked and nothing happens.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                if (_MarkerOneShowed || _MarkerTwoShowed || _DeltaShowed || _PeriodicShowed)
                {
                    string question = _ResManager.GetString("String26", BLShared.CurrentUICulture);
                    string caption = _ResManager.GetString("String27", BLShared.CurrentUICulture);

                    if (MessageBox.Show(question, caption,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // A "No" answer leaves all cursors in place. After "Yes", the control is
                        // repainted only if something was removed.
                        if (RemoveAllCursors())
                        {
                            zedGraphControl.Invalidate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Calls each removal method in turn and returns true when at least one of them removed
        /// something. Separate if statements are used instead of a short-circuit OR, so every
        /// cursor kind is removed even when an earlier one already returned true.
        /// </summary>
        private bool RemoveAllCursors()
        {
            bool result = false;

            // Each Remove method catches and reports its own errors, so a failure in one does not
            // stop the next from running.
            if (RemoveMarkerOne())
            {
                result = true;
            }

            if (RemoveMarkerTwo())
            {
                result = true;
            }

            if (RemoveDelta())
            {
                result = true;
            }

            if (RemovePeriodic())
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Opens the time-domain graph for the same category and measurement, or brings an existing
        /// one to the front. Unlike the frequency-domain handler, it never closes and rebuilds an
        /// open window.
        /// </summary>
        private void tsShowTimeDomain_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LicenseLogic.p_UASLiteLicense)
                {
                    return;
                }

                frmDynamicTrending frmTDGraph = null;

                // DomainGraph keeps one registered time-domain window per category and measurement
                // pair. A null result means a new one has to be created and registered.
                frmTDGraph =
                        DomainGraph.FindTimeDomainGraph(Convert.ToInt32(_WaveFile.CategoryID),
                                                        Convert.ToInt32(_WaveFile.MeasurementID));
                if (frmTDGraph == null)
                {
                    frmTDGraph = new frmDynamicTrending(DynamicMode.TimeDomain, _WaveFile, DisplayMode.Graph, SpecialFFTFunction.None);
                    frmTDGraph.Tag = Tag;
                    frmTDGraph.MdiParent = MdiParent;

                    // Registration comes before Show, so a second click finds this window instead
                    // of opening another one.
                    DomainGraph.AddTimeDomainGraph(frmTDGraph);

                    frmTDGraph.Show();
                }
                else
                {
                    frmTDGraph.BringToFront();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Replaces the stored peak comments for the wave file and special function with those now
        /// on the pane. Y values are divided by the unit multiplier, and X values are converted
        /// when the FFT unit is not kHz.
        /// </summary>
        private void SavePointComments()
        {
            try
            {
                if (_WaveFile == null)
                {
                    return;
                }
                DomainGraphBusinessLogic _DLL = new DomainGraphBusinessLogic();

                MeasurementBusinessLogic _MsrDLL = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                // The sensor type comes from the measurement logic for the wave file's category.
                // LoadSavedPointComments instead receives it from its caller.
                SensorBusinessLogic.SensorGroups type = _MsrDLL.CurrentType;
                double multiplier = 1;

                // This branch picks the same multiplier as LoadSavedPointComments, so that
                // dividing here and multiplying there are inverses. For example, a drawn Y of y is
                // stored as y / m and loaded back as y.
                if (type == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                {
                    if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                    {
                        SysConfigBusinessLogic _SysDLL = new SysConfigBusinessLogic();

                        string velocityUnit = _SysDLL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

                        if (velocityUnit != string.Empty)
                        {
                            if (Convert.ToInt32(velocityUnit) == 1)
                            {
                                multiplier = BLShared.InchesPerSec;
                            }
                        }
                    }
                    else
                    {
                        SysConfigBusinessLogic _SysDLL = new SysConfigBusinessLogic();

                        string accelerationUnit = _SysDLL.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

                        if (accelerationUnit != string.Empty)
                        {
                            SensorBusinessLogic.AccelerationUnits unit = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(accelerationUnit);

                            if (unit == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                            {
                                multiplier = BLShared.MillimeterPerSecSquared;
                            }
                            else if (unit == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                            {
                                multiplier = BLShared.InchPerSecSquared;
                            }
                        }
                    }
                }

                // Old rows are deleted first, and new ones are written only if the delete reports
                // success. If it returns false, nothing is saved and the previous comments remain.
                if (_DLL.DeletePeakComments(
                              Convert.ToInt32(_WaveFile.WaveFileID),
                              _SpecialFFTFunction.GetHashCode()))
                {
                    // The keys of _CommentLines also index _CommentDots and _CommentTexts, so all
                    // three dictionaries must hold the same keys. Only the dot and text positions
                    // are stored; the arrow is not.
                    foreach (int key in _CommentLines.Keys)
                    {
                        TextObj dot = _CommentDots[key] as TextObj;
                        TextObj text = _CommentTexts[key] as TextObj;

                        // With kHz units, X is stored as drawn. Otherwise X is divided by 1000
                        // before saving; for example, a dot at X = 2500 is stored as 2.5.
                        if (_IsfftUnitkHz)
                        {
                            _DLL.SavePeakComment(
                                        Convert.ToInt32(_WaveFile.WaveFileID),
                                        dot.Location.X,
                                        dot.Location.Y / multiplier,
                                        text.Location.X,
                                        text.Location.Y / multiplier,
                                        text.Text.Trim(),
                                        _SpecialFFTFunction.GetHashCode());
                        }
                        else
                        {
                            _DLL.SavePeakComment(
                                        Convert.ToInt32(_WaveFile.WaveFileID),
                                        dot.Location.X / 1000,
                                        dot.Location.Y / multiplier,
                                        text.Location.X / 1000,
                                        text.Location.Y / multiplier,
                                        text.Text.Trim(),
                                        _SpecialFFTFunction.GetHashCode());

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Deletes the stored peak comments for the wave file and current special function, then
        /// removes their arrows, dots and texts from the pane. It returns true when at least one
        /// comment was on the pane.
        /// </summary>
        private bool RemovePointComments()
        {
            bool hasRemoved = false;

            try
            {
                if (_WaveFile != null)
                {
                    DomainGraphBusinessLogic _DLL = new DomainGraphBusinessLogic();

                    // Graph objects are removed only after the database delete succeeds. If it
                    // returns false, the screen and dictionaries are left unchanged.
                    if (_DLL.DeletePeakComments(
                                  Convert.ToInt32(_WaveFile.WaveFileID),
                                  _SpecialFFTFunction.GetHashCode()))
                    {
                        // Each comment is made of three objects under one key, the arrow, dot and
                        // text, and all three are removed from GraphObjList.
                        foreach (int key in _CommentLines.Keys)
                        {
                            ArrowObj line = _CommentLines[key] as ArrowObj;
                            TextObj dot = _CommentDots[key] as TextObj;
                            TextObj text = _CommentTexts[key] as TextObj;

                            myPane.GraphObjList.Remove(line);
                            myPane.GraphObjList.Remove(dot);
                            myPane.GraphObjList.Remove(text);

                            if (!hasRemoved)
                            {
                                hasRemoved = true;
                            }
                        }

                        // The counter is reset and the three dictionaries are cleared together
                        // after the loop, so none of them still holds objects that are no longer
                        // drawn.
                        _CommentCnt = 0;

                        _CommentLines.Clear();
                        _CommentDots.Clear();
                        _CommentTexts.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

            return hasRemoved;
        }
    }
}
