/*
 * Handles the toolbar actions and zoom behaviour of the trending form. Clear and save handlers
 * remove or persist cursors and point comments. Key handlers move the marker, delta and periodic
 * cursors to values typed into toolbar text boxes. The zoom handler either rebuilds `list` from
 * `originallist` for the visible time window, thinning it when dense, or switches the frequency
 * axis between Hz and kHz. When it switches units, it rescales the data, the axis, the graph
 * objects and the stored cursor gaps together so they stay aligned. The vibration velocity handler
 * reuses or replaces a child graph that is registered through `DomainGraph`.
 */
#region References

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using ZedGraph;
using ZedGraphAxis = ZedGraph.Axis;

#endregion

namespace UltraWave_Suite.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {
        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                var IsCursorRemove = false;
                // The confirmation dialog appears only if something can be cleared: a shown cursor
                // of any kind or at least one point comment. Otherwise the click does nothing.
                if (_MarkerOneShowed || _MarkerTwoShowed || _DeltaShowed || _PeriodicShowed || _CommentCnt > 0)
                {
                    if (
                        MessageBox.Show(_ResManager.GetString("String28", BLShared.CurrentUICulture),
                            _ResManager.GetString("String29", BLShared.CurrentUICulture), MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Each removal call reports whether it removed anything, and the results
                        // are ORed into one flag so the chart is repainted once at most.
                        if (RemoveAllCursors()) IsCursorRemove = true;
                        if (_CurrentMode == DynamicMode.FrequencyDomain)
                        {
                            // Point comments are cleared with the cursors only in frequency
                            // domain; in time domain they are left in place.
                            if (RemovePointComments()) IsCursorRemove = true;
                        }
                        // Skipping `Invalidate` when nothing was removed avoids a needless repaint
                        // when the user confirmed but every remove call returned false.
                        if (IsCursorRemove) zedGraphControl.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user with the `String8` resource as the caption
                // and also logged at error level; the other handlers in this file follow the same
                // pattern.
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void tsPointComment_Click(object sender, EventArgs e)
        {
            // Only sets the `_IsAddComment` flag; it places no comment itself, and clicking again
            // while the flag is set changes nothing.
            if (!_IsAddComment)
            {
                _IsAddComment = true;
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            try
            {
                // The `&&` short-circuits, so with no comments (`_CommentCnt` of 0) no dialog is
                // shown and nothing is removed. Unlike the split button, this path leaves cursors
                // untouched.
                if (_CommentCnt > 0 &&
                    MessageBox.Show(_ResManager.GetString("String30", BLShared.CurrentUICulture),
                        _ResManager.GetString("String31", BLShared.CurrentUICulture), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (RemovePointComments())
                    {
                        zedGraphControl.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void tsSaveCursors_Click(object sender, EventArgs e)
        {
            try
            {
                // Time domain persists cursors; any other mode, frequency domain included,
                // persists point comments instead.
                if (_CurrentMode == DynamicMode.TimeDomain)
                {
                    SaveCursors();
                }
                else
                {
                    SavePointComments();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void Marker_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                double _Left;
                var _ToolStripColorTextBox = sender as ToolStripTextBox;
                // The handler reacts only to Return with text that parses as a double; other keys
                // and unparsable text are ignored without any message.
                if (e.KeyCode == Keys.Return && double.TryParse(_ToolStripColorTextBox.Text, out _Left))
                {
                    // `GetPoint` turns the typed X into a point on the curve, and the marker moves
                    // to that point's X rather than the raw typed value, so the position shown can
                    // differ from what was typed.
                    var pp = GetPoint(_Left);
                    if (pp != null)
                    {
                        // The text box's Tag chooses the marker: "M1" moves marker one and "M2"
                        // moves marker two. The text label and the line are both set so they stay
                        // together.
                        if (_ToolStripColorTextBox.Tag.ToString() == "M1")
                        {
                            _MarkerOneText.Location.X = pp.X;
                            _MarkerOneLine.Location.X = pp.X;
                            ShowMarkerOneValues();
                        }
                        if (_ToolStripColorTextBox.Tag.ToString() == "M2")
                        {
                            _MarkerTwoText.Location.X = pp.X;
                            _MarkerTwoLine.Location.X = pp.X;
                            ShowMarkerTwoValues();
                        }
                        zedGraphControl.Invalidate();
                    }
                    else
                    {
                        // When no point is found the marker stays where it was, but its readout is
                        // refreshed and the chart repainted.
                        if (_ToolStripColorTextBox.Tag.ToString() == "M1")
                        {
                            ShowMarkerOneValues();
                        }
                        if (_ToolStripColorTextBox.Tag.ToString() == "M2")
                        {
                            ShowMarkerTwoValues();
                        }
                        zedGraphControl.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void Delta_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                double _Left;
                var _ToolStripColorTextBox = sender as ToolStripTextBox;
                if (e.KeyCode == Keys.Return && double.TryParse(_ToolStripColorTextBox.Text, out _Left))
                {
                    // "D3" is the gap box. The typed value becomes `_DeltaGrap` directly, without
                    // snapping to a data point, and the second cursor is placed that far right of
                    // the first.
                    if (_ToolStripColorTextBox.Tag.ToString() == "D3")
                    {
                        _DeltaGrap = _Left;
                        _DeltaTwoText.Location.X = _Left + _DeltaOneLine.Location.X;
                        _DeltaTwoLine.Location.X = _Left + _DeltaOneLine.Location.X;
                    }
                    else
                    {
                        var pp = GetPoint(_Left);
                        if (pp != null)
                        {
                            // Moving the first delta cursor carries the second along, keeping the
                            // gap read from `txtDeltaGap`; text there that does not convert to a
                            // number throws and ends up in the catch block.
                            if (_ToolStripColorTextBox.Tag.ToString() == "D1")
                            {
                                _DeltaOneText.Location.X = pp.X;
                                _DeltaOneLine.Location.X = pp.X;
                                _DeltaTwoText.Location.X = pp.X + Convert.ToDouble(txtDeltaGap.Text);
                                _DeltaTwoLine.Location.X = pp.X + Convert.ToDouble(txtDeltaGap.Text);
                            }
                            if (_ToolStripColorTextBox.Tag.ToString() == "D2")
                            {
                                // The second delta cursor may not go left of the first. For
                                // example, with cursor one at 2.0 and a typed value that snaps to
                                // 1.5, cursor two is set to 2.0 and the gap becomes 0.
                                if (pp.X < _DeltaOneLine.Location.X)
                                {
                                    _DeltaTwoText.Location.X = _DeltaOneLine.Location.X;
                                    _DeltaTwoLine.Location.X = _DeltaOneLine.Location.X;
                                }
                                else
                                {
                                    _DeltaTwoText.Location.X = pp.X;
                                    _DeltaTwoLine.Location.X = pp.X;
                                }
                                // The gap is recomputed from the final positions so `_DeltaGrap`
                                // matches the clamped or snapped placement.
                                _DeltaGrap = _DeltaTwoText.Location.X - _DeltaOneLine.Location.X;
                            }
                        }
                    }
                    // The readout is refreshed and the chart repainted after any parsed Return,
                    // even when `GetPoint` found nothing and no cursor moved.
                    ShowDeltaValues();
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        private void Periodic_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                double _Left;
                var _ToolStripColorTextBox = sender as ToolStripTextBox;
                if (e.KeyCode == Keys.Return && double.TryParse(_ToolStripColorTextBox.Text, out _Left))
                {
                    // "P1" snaps the start of the periodic cursors to a curve point; "P2" takes
                    // the typed gap as is. `MovePeriodicCursors` then lays the cursors out from
                    // `_PeriodOneLeft` and `_PeriodGap`.
                    if (_ToolStripColorTextBox.Tag.ToString() == "P1")
                    {
                        var pp = GetPoint(_Left);
                        if (pp != null)
                        {
                            _PeriodOneLeft = pp.X;
                            MovePeriodicCursors();
                        }
                    }
                    if (_ToolStripColorTextBox.Tag.ToString() == "P2")
                    {
                        _PeriodGap = _Left;
                        MovePeriodicCursors();
                    }
                    zedGraphControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// This handler and the other hover, press and drop-down handlers down to the zoom event
        /// are empty and change nothing when they fire.
        /// </summary>
        private void tbTDPlayWave_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tbTDPlayWave_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tbTDPlayWave_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tbTDPlayWave_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tpWaveStop_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tpWaveStop_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tpWaveStop_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tpWaveStop_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tbTDExportWave_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tbTDExportWave_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tbTDExportWave_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tbTDExportWave_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsFreqDomainFromTimeDomain_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsAddMarker_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsAddMarker_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsAddMarker_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsAddMarker_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsDeltaCursor_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsDeltaCursor_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsDeltaCursor_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsDeltaCursor_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsPeriodicCursor_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsYAxisValues_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsYAxisValues_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsYAxisValues_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsYAxisValues_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void tsSaveCursors_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsSaveCursors_MouseLeave(object sender, EventArgs e)
        {
        }

        private void tsSaveCursors_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void tsSaveCursors_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void toolStripSplitButton1_MouseEnter(object sender, EventArgs e)
        {
        }

        private void toolStripSplitButton1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void toolStripSplitButton1_DropDownOpened(object sender, EventArgs e)
        {
        }

        private void toolStripSplitButton1_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void zedGraphControl_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // In time domain the new X range drives a rebuild of the plotted points. In frequency
            // domain only the axis unit may change.
            if (_CurrentMode == DynamicMode.TimeDomain)
            {
                ReDrawForZoom(sender.GraphPane.XAxis.Scale.Min, sender.GraphPane.XAxis.Scale.Max);
            }
            else if (_CurrentMode == DynamicMode.FrequencyDomain)
            {
                FFTReDrawForZoom();
                // The X title is stored under the current zoom stack depth after the unit check,
                // so the title saved for that level is the one just chosen.
                _ZoomTitleStack.Add(myPane.ZoomStack.Count, myPane.XAxis.Title.Text);
            }
        }

        private void FFTReDrawForZoom()
        {
            try
            {
                // The two thresholds give hysteresis. In kHz, a span of 1 or less switches to Hz;
                // in Hz, a span of 1000 or more switches to kHz. For example, 2.1 to 2.9 kHz
                // becomes 2100 to 2900 Hz, whose span of 800 stays below the switch-back limit.
                if (_IsfftUnitkHz)
                {
                    if (myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min <= 1)
                    {
                        // Only the plotted `list` is rescaled; its X values and the axis limits
                        // must change by the same factor, or the curve would fall outside the new
                        // scale.
                        for (int i = 0; i < list.Count; i++)
                            list[i].X *= 1000;

                        myPane.XAxis.Scale.Max *= 1000;
                        myPane.XAxis.Scale.Min *= 1000;
                        myPane.XAxis.Title.Text = "Hz";
                        _xTitle = "Hz";
                        _IsfftUnitkHz = false;
                        // Passing true makes `ReDrawObjects` multiply object positions by 1000 to
                        // match the Hz values just set, and `_IsfftUnitkHz` is cleared first so
                        // the flag reflects the new unit.
                        ReDrawObjects(true);
                        _IsOriginalfft = false;
                        // `AxisChange` recomputes the scale layout after the manual edits to
                        // `Min`, `Max` and the title.
                        zedGraphControl.AxisChange();
                    }
                }
                else
                {
                    if ((myPane.XAxis.Scale.Max - myPane.XAxis.Scale.Min) >= 1000)
                    {
                        for (int i = 0; i < list.Count; i++)
                            list[i].X /= 1000;

                        myPane.XAxis.Scale.Max /= 1000;
                        myPane.XAxis.Scale.Min /= 1000;
                        myPane.XAxis.Title.Text = "kHz";
                        _xTitle = "kHz";
                        _IsfftUnitkHz = true;
                        // Passing false divides object positions by 1000, mirroring the Hz branch
                        // above.
                        ReDrawObjects(false);
                        _IsOriginalfft = false;
                        zedGraphControl.AxisChange();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged. The user sees no dialog, and the unit may be left
                // partly switched.
                Log.Instance.LogMsg("Error occured while executing FFTReDrawForZoom.\n" + ex.ToString(), Log.Level.Error);
            }
        }

        /// <summary>
        /// Rescales every overlay on the pane by 1000, multiplying when the argument is true and
        /// dividing when false. Call it only right after the data and axis have been rescaled by
        /// the same factor. It then refreshes all cursor readouts.
        /// </summary>
        private void ReDrawObjects(bool IsUnitInkHz)
        {
            try
            {
                if (IsUnitInkHz)
                {
                    for (int i = 0; i < myPane.GraphObjList.Count; i++)
                    {
                        var _strObj = string.Empty;

                        var arrowObject = myPane.GraphObjList[i] as ArrowObj;
                        if (arrowObject != null)
                            _strObj = arrowObject.Tag.ToString();

                        // Objects that are not arrows get an empty tag string, which contains no
                        // "CL", so they are scaled. Arrows whose Tag contains "CL" are skipped
                        // here because they are rebuilt below from `_CommentLines`.
                        if (_strObj.IndexOf("CL") < 0)
                            myPane.GraphObjList[i].Location.X *= 1000;
                    }

                    // The replacement arrows are gathered in a new Hashtable under the same keys
                    // rather than stored back into `_CommentLines`, because the Hashtable being
                    // enumerated cannot be changed during the loop.
                    var tmpData = new Hashtable();
                    foreach (int i in _CommentLines.Keys)
                    {
                        ArrowObj obj = _CommentLines[i] as ArrowObj;
                        myPane.GraphObjList.Remove(obj);
                        // Both endpoints X1 and X2 are scaled, so the arrow keeps its span in the
                        // new unit; Y values are unchanged. Each new arrow is black, width 1, in
                        // axis coordinates, clipped to the chart and keeps the old tag.
                        ArrowObj obj1 = new ArrowObj(Color.Black, 1, obj.Location.X1 * 1000, obj.Location.Y1, obj.Location.X2 * 1000, obj.Location.Y2);
                        obj1.Location.CoordinateFrame = CoordType.AxisXYScale;
                        obj1.IsClippedToChartRect = true;
                        obj1.Tag = obj.Tag;
                        tmpData.Add(i, obj1);
                        myPane.GraphObjList.Add(obj1);
                    }
                    _CommentLines = tmpData;

                    // The delta and periodic gaps are distances along X, so they take the same
                    // factor as the positions.
                    _DeltaGrap *= 1000;
                    _PeriodGap *= 1000;
                }
                else
                {
                    for (int i = 0; i < myPane.GraphObjList.Count; i++)
                    {
                        var _strObj = string.Empty;

                        var arrowObject = myPane.GraphObjList[i] as ArrowObj;
                        if (arrowObject != null)
                            _strObj = arrowObject.Tag.ToString();

                        if (_strObj.IndexOf("CL") < 0)
                            myPane.GraphObjList[i].Location.X /= 1000;
                    }

                    var tmpData = new Hashtable();
                    foreach (int i in _CommentLines.Keys)
                    {
                        ArrowObj obj = _CommentLines[i] as ArrowObj;
                        myPane.GraphObjList.Remove(obj);
                        ArrowObj obj1 = new ArrowObj(Color.Black, 1, obj.Location.X1 / 1000, obj.Location.Y1, obj.Location.X2 / 1000, obj.Location.Y2);
                        obj1.Location.CoordinateFrame = CoordType.AxisXYScale;
                        obj1.IsClippedToChartRect = true;
                        obj1.Tag = obj.Tag;
                        tmpData.Add(i, obj1);
                        myPane.GraphObjList.Add(obj1);
                    }
                    _CommentLines = tmpData;

                    _DeltaGrap /= 1000;
                    _PeriodGap /= 1000;
                }

                // Readouts are refreshed last so they show values in the unit just applied.
                ShowMarkerOneValues();
                ShowMarkerTwoValues();
                ShowDeltaValues();
                ShowPeriodicValues();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error occured while executing ReDrawObjects with fft.\n" + ex.ToString(), Log.Level.Error);
            }
        }

        private void ReDrawForZoom(double minX, double maxX)
        {
            // The window is widened by one visible span on each side, so short pans still have
            // data. For example, a zoom from 10 to 20 loads points from 0 to 30.
            var newMinX = minX - (maxX - minX);
            var newMaxX = maxX + (maxX - minX);
            // When the visible minimum is negative, nothing is rebuilt and `list` keeps its
            // previous points.
            if (minX >= 0)
            {
                var overPairs = new PointPairList();
                var data = originallist.FindAll(p => p.X >= newMinX && p.X <= newMaxX);
                overPairs.AddRange(data);
                data.Clear();
                data = null;

                list.Clear();

                //pair count more than 10000, skip the data
                if (overPairs.Count > 10000)
                {
                    // `skipValue` is a field, so its value stays after the call. Above 10000
                    // points it sets the block size; for example, 25000 points gives ((25000 /
                    // 10000) + 1) * 2 = 6.
                    skipValue = ((overPairs.Count / 10000) + 1) * 2;

                    // Each block of `skipValue` points is reduced to its highest and lowest
                    // samples, added max first and then min, each at its own X. This keeps peaks
                    // visible while cutting the count by about `skipValue` / 2.
                    for (int i = 0; i < overPairs.Count; i++)
                    {
                        double _maxValue = Double.MinValue;
                        double _minValue = Double.MaxValue;
                        double newMaxValue = 0;
                        double newMinValue = 0;
                        int j = i;
                        double tmpValue = 0;
                        for (; j < (i + skipValue) && j < overPairs.Count; j++)
                        {
                            tmpValue = overPairs[j].Y;
                            if (tmpValue > _maxValue)
                            {
                                _maxValue = tmpValue;
                                newMaxValue = overPairs[j].X;
                            }
                            if (tmpValue < _minValue)
                            {
                                _minValue = tmpValue;
                                newMinValue = overPairs[j].X;
                            }
                        }
                        // A block is added only when points remain after it, so the final block,
                        // full or partial, is left out.
                        if (j < overPairs.Count)
                        {
                            list.Add(newMaxValue, _maxValue);
                            list.Add(newMinValue, _minValue);
                        }

                        // Setting `i` to `j - 1` makes the loop's increment start the next block
                        // at `j`, so blocks never overlap.
                        i = j - 1;
                    }
                }
                else
                {
                    // At 10000 points or fewer, every filtered point is plotted unchanged.
                    list.AddRange(overPairs);
                }

                overPairs.Clear();
                overPairs = null;
            }
        }

        // Vibration velocity
        private void tsVibrationVelocityFromTimeDomain_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a loaded wave file, or when `p_UASLiteLicense` is false, the click does
                // nothing.
                if (_WaveFile == null)
                    return;
                if (!Base_Classes.License.LicenseLogic.p_UASLiteLicense)
                    return;

                frmDynamicTrending velocityGraph = null; 

                // An existing velocity graph is looked up by the wave file's category and
                // measurement IDs, both converted to int.
                velocityGraph = DomainGraph.FindVibrationVelocityGraph(Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
                if (velocityGraph != null)
                {
                    // An existing graph is reused only when it is a full-FFT graph and this chart
                    // is not zoomed. A full graph is closed when this chart is zoomed, and a
                    // non-full graph is always closed, so a new one is built for the current
                    // range.
                    if (velocityGraph.IsFullFTTGraph && zedGraphControl.GraphPane.IsZoomed)
                    {
                        velocityGraph.Close();
                        velocityGraph = null;
                    }
                    else if (!velocityGraph.IsFullFTTGraph)
                    {
                        velocityGraph.Close();
                        velocityGraph = null;
                    }
                }

                if (velocityGraph == null)
                {
                    if (zedGraphControl.GraphPane.IsZoomed)
                    {
                        // When zoomed, only the original samples inside the visible X range are
                        // passed to the new graph. Otherwise the full frequency-domain constructor
                        // is used.
                        var data = originallist.FindAll(p => p.X >= zedGraphControl.GraphPane.XAxis.Scale.Min && p.X <= zedGraphControl.GraphPane.XAxis.Scale.Max);
                        PointPairList tmpList = new PointPairList();
                        tmpList.AddRange(data);
                        data.Clear();
                        data = null;
                        velocityGraph = new frmDynamicTrending(_WaveFile, DisplayMode.Graph, tmpList, SpecialFFTFunction.VibrationVelocity);
                    }
                    else
                    {
                        velocityGraph = new frmDynamicTrending(DynamicMode.FrequencyDomain, _WaveFile, DisplayMode.Graph, SpecialFFTFunction.VibrationVelocity);
                    }
                    // The new window takes this form's Tag and MDI parent and is registered with
                    // `DomainGraph` before being shown, so later clicks can find it.
                    velocityGraph.Tag = Tag;
                    velocityGraph.MdiParent = MdiParent;
                    DomainGraph.AddVibrationVelocityGraph(velocityGraph);

                    velocityGraph.Show();
                }
                else
                {
                    // A reused graph is only brought to the front; its data is not rebuilt.
                    velocityGraph.BringToFront();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer `components` container is disposed only on an explicit dispose; base
            // cleanup runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
