/*
 * Lets the user place and drag cursors on the trending graph and keeps the readout fields beside
 * it in step with them. The cursors are a marker pair, a delta pair, six evenly spaced periodic
 * cursors and comment dot/text pairs, each drawn as ZedGraph TextObj/ArrowObj objects in
 * myPane.GraphObjList. The Add methods create these objects and give each a Tag string ("M1",
 * "D2", "P4", "CD3" and so on). Mouse-down looks up the nearest TextObj and maps its Tag to
 * _dragObject and an index. Mouse-move then turns the pixel into data coordinates, moves the
 * chosen objects and recomputes the shared gaps (_DeltaGrap, _PeriodGap). The Tag strings set at
 * creation must match the strings compared in _Graph_MouseDownEvent, or the object can't be
 * dragged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;


using ZedGraph;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;


namespace UltraWave_Suite.DomainGraphs
{
    public partial class frmDynamicTrending : Form
    {

        #region Events

        /// <summary>
        /// Fills the periodic-cursor readout: for each of the six cursors it shows the x position
        /// and value from GetPoint, the current spacing and the unit labels that suit the domain
        /// and sensor type. A row is hidden when its cursor line has not been created or GetPoint
        /// returns null for its x.
        /// </summary>
        private void ShowPeriodicValues()
        {
            try
            {
                PointPair pPointOne = null;
                PointPair pPointTwo = null;
                PointPair pPointThree = null;
                PointPair pPointFour = null;
                PointPair pPointFive = null;
                PointPair pPointSix = null;

                // Each cursor is checked separately, so a partly built cursor set still updates
                // the rows that exist.
                if (_POneLine != null)
                {
                    pPointOne = GetPoint(_POneLine.Location.X);
                }

                if (_PTwoLine != null)
                {
                    pPointTwo = GetPoint(_PTwoLine.Location.X);
                }

                if (_PThreeLine != null)
                {
                    pPointThree = GetPoint(_PThreeLine.Location.X);
                }

                if (_PFourLine != null)
                {
                    pPointFour = GetPoint(_PFourLine.Location.X);
                }

                if (_PFiveLine != null)
                {
                    pPointFive = GetPoint(_PFiveLine.Location.X);
                }

                if (_PSixLine != null)
                {
                    pPointSix = GetPoint(_PSixLine.Location.X);
                }

                // The label, position box and value box of a row are shown or hidden together, so
                // a stale value never stays visible next to a missing cursor.
                if (pPointOne != null)
                {
                    lblPOne.Visible = true;
                    txtPOne.Visible = true;
                    txtPOneVal.Visible = true;

                    // Values are rounded to five decimals and formatted with the application's
                    // culture; for example, 0.1234567 becomes "0.12346", with a comma as separator
                    // under a culture that uses one.
                    txtPOne.Text = Math.Round(pPointOne.X, 5).ToString(BLShared.CurrentCulture);
                    txtPOneVal.Text = Math.Round(pPointOne.Y, 5).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lblPOne.Visible = false;
                    txtPOne.Visible = false;
                    txtPOneVal.Visible = false;
                }

                if (pPointTwo != null)
                {
                    lblPTwo.Visible = true;
                    txtPTwo.Visible = true;
                    txtPTwoVal.Visible = true;

                    txtPTwo.Text = Math.Round(pPointTwo.X, 5).ToString(BLShared.CurrentCulture);
                    txtPTwoVal.Text = Math.Round(pPointTwo.Y, 5).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lblPTwo.Visible = false;
                    txtPTwo.Visible = false;
                    txtPTwoVal.Visible = false;
                }

                if (pPointThree != null)
                {
                    lblPThree.Visible = true;
                    txtPThree.Visible = true;
                    txtPThreeVal.Visible = true;

                    txtPThree.Text = Math.Round(pPointThree.X, 5).ToString(BLShared.CurrentCulture);
                    txtPThreeVal.Text = Math.Round(pPointThree.Y, 5).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lblPThree.Visible = false;
                    txtPThree.Visible = false;
                    txtPThreeVal.Visible = false;
                }

                if (pPointFour != null)
                {
                    lblPFour.Visible = true;
                    txtPFour.Visible = true;
                    txtPFourVal.Visible = true;

                    txtPFour.Text = Math.Round(pPointFour.X, 5).ToString(BLShared.CurrentCulture);
                    txtPFourVal.Text = Math.Round(pPointFour.Y, 5).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lblPFour.Visible = false;
                    txtPFour.Visible = false;
                    txtPFourVal.Visible = false;
                }

                if (pPointFive != null)
                {
                    lblPFive.Visible = true;
                    txtPFive.Visible = true;
                    txtPFiveVal.Visible = true;

                    txtPFive.Text = Math.Round(pPointFive.X, 5).ToString(BLShared.CurrentCulture);
                    txtPFiveVal.Text = Math.Round(pPointFive.Y, 5).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lblPFive.Visible = false;
                    txtPFive.Visible = false;
                    txtPFiveVal.Visible = false;
                }

                if (pPointSix != null)
                {
                    lblPSix.Visible = true;
                    txtPSix.Visible = true;
                    txtPSixVal.Visible = true;

                    txtPSix.Text = Math.Round(pPointSix.X, 5).ToString(BLShared.CurrentCulture);
                    txtPSixVal.Text = Math.Round(pPointSix.Y, 5).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lblPSix.Visible = false;
                    txtPSix.Visible = false;
                    txtPSixVal.Visible = false;
                }

                // The spacing shown is the step between neighbouring periodic cursors, not the
                // distance from the first to the sixth.
                txtPDt.Text = Math.Round(_PeriodGap, 5).ToString(BLShared.CurrentCulture);

                // The sensor group of the wave file's category decides whether the amplitude unit
                // is µV or a vibration unit.
                MeasurementBusinessLogic mBl = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                // In the time domain the spacing is a time step (dT); otherwise it is a frequency
                // step (dF), and the x part of the unit is taken from the current x-axis title.
                if (_CurrentMode == DynamicMode.TimeDomain)
                {
                    lblPDt.Text = "dT";

                    // Are we looking at UE data?
                    if (mBl.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        lblPSec.Text = "sec/µV";
                    }
                    else
                    {
                        lblPSec.Text = "sec/g";
                    }
                }
                else
                {
                    lblPDt.Text = "dF";

                    // Are we looking at UE data?
                    if (mBl.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        lblPSec.Text = myPane.XAxis.Title.Text + "/µV";
                    }
                    else
                    {
                        // For non-UE data in the frequency domain, only the acceleration and
                        // velocity functions set a unit; for any other value lblPSec keeps
                        // whatever text it had before.
                        if (_SpecialFFTFunction == SpecialFFTFunction.VibrationAcceleration)
                        {
                            lblPSec.Text = myPane.XAxis.Title.Text + "/" + SensorBusinessLogic.AccelerationMeasureUnit();
                        }
                        else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                        {
                            lblPSec.Text = myPane.XAxis.Title.Text + "/" + SensorBusinessLogic.VelocityMeasureUnit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported to the user and logged rather than rethrown, so a failed
                // refresh leaves the form running with the earlier values on screen.
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// ZedGraph mouse-move hook. While a drag started by _Graph_MouseDownEvent is active, it
        /// moves the selected cursor or comment to the pointer and refreshes the matching readouts.
        /// Returning true tells ZedGraphControl the move was handled, so it does no panning or
        /// zooming of its own; false leaves the default behaviour in place.
        /// </summary>
        private bool _Graph_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            bool res = false;
            try
            {
                // Both flags are needed: _dragObject says what to move and _MouseDrag says a
                // button-down grabbed it.
                if (_dragObject != DragObject.None && _MouseDrag)
                {
                    // Save the mouse location
                    double x, y;
                    GraphPane pane = sender.GraphPane;
                    // ReverseTransform turns the pixel position into data-space x and y on the
                    // pane's primary axes. Only comment objects use y; cursors use x alone because
                    // they span the full chart height.
                    pane.ReverseTransform(new PointF(e.X, e.Y), out x, out y);

                    // A pointer outside the visible x range leaves every object where it was and
                    // returns false, so cursors can't be dragged off the scale.
                    if (x >= pane.XAxis.Scale.Min && x <= pane.XAxis.Scale.Max)
                    {
                        if (_dragObject == DragObject.MarkerOne)
                        {
                            _MarkerOneText.Location.X = x;
                            _MarkerOneLine.Location.X = x;
                            ShowMarkerOneValues();
                        }
                        else if (_dragObject == DragObject.MarkerTwo)
                        {
                            _MarkerTwoText.Location.X = x;
                            _MarkerTwoLine.Location.X = x;
                            ShowMarkerTwoValues();
                        }
                        else if (_dragObject == DragObject.DeltaOne)
                        {
                            // Dragging D1 moves the whole pair: D2 follows at the stored gap, so
                            // the distance between them stays the same. For example, with a gap of
                            // 0.5 and x = 2.0, D2 moves to 2.5.
                            _DeltaOneText.Location.X = x;
                            _DeltaOneLine.Location.X = x;
                            _DeltaTwoText.Location.X = x + _DeltaGrap;
                            _DeltaTwoLine.Location.X = x + _DeltaGrap;
                            ShowDeltaValues();
                        }
                        else if (_dragObject == DragObject.DeltaTwo)
                        {
                            // D2 is accepted at x when the gap is already positive or x lies right
                            // of D1, and the gap is then recomputed from the two line positions.
                            // For example, D1 at 1.0 and x = 1.8 gives a gap of 0.8.
                            if (_DeltaGrap > 0.0 || x > _DeltaOneLine.Location.X)
                            {
                                _DeltaTwoText.Location.X = x;
                                _DeltaTwoLine.Location.X = x;
                                _DeltaGrap = _DeltaTwoLine.Location.X - _DeltaOneLine.Location.X;
                                ShowDeltaValues();
                            }
                            else
                            {
                                // When the gap is zero or less and x is not right of D1, D2 is put
                                // onto D1 with a zero gap, so the pair collapses instead of
                                // crossing over at this step.
                                _DeltaGrap = 0.0;
                                _DeltaTwoText.Location.X = _DeltaOneText.Location.X;
                                _DeltaTwoLine.Location.X = _DeltaOneLine.Location.X;
                                ShowDeltaValues();
                            }
                        }
                        else if (_dragObject == DragObject.PeriodicOne)
                        {
                            // Moving P1 changes only the start; all six cursors are laid out again
                            // from it with the spacing unchanged.
                            _PeriodOneLeft = x;
                            MovePeriodicCursors();
                        }
                        else if (_dragObject == DragObject.PeriodicOther)
                        {
                            // _PMovingIndex is the number of steps from P1 to the cursor being
                            // dragged, so the new spacing is the distance divided by that count.
                            // For example, dragging P4 (index 3) to x = 1.6 with P1 at 1.0 gives a
                            // spacing of 0.2. A position at or left of P1 is ignored.
                            if (x > _PeriodOneLeft)
                            {
                                _PeriodGap = (x - _PeriodOneLeft) / _PMovingIndex;
                                MovePeriodicCursors();
                            }
                        }
                        else if (_dragObject == DragObject.CommentDot)
                        {
                            // The dot, arrow and text of one comment share the same key
                            // _CMovingIndex in three collections, set from the Tag in
                            // _Graph_MouseDownEvent.
                            GraphObj tDot = _CommentDots[_CMovingIndex] as TextObj;
                            ArrowObj tLine = _CommentLines[_CMovingIndex] as ArrowObj;
                            TextObj tText = _CommentTexts[_CMovingIndex] as TextObj;

                            tDot.Location.X = x;
                            tDot.Location.Y = y;


                            // The connecting arrow is rebuilt rather than moved: the old one is
                            // taken out of both the collection and the pane's object list, and a
                            // new one is drawn from the text to the dot's new position.
                            _CommentLines.Remove(_CMovingIndex);
                            myPane.GraphObjList.Remove(tLine);
                            tLine = new ArrowObj(Color.Black, 1, tText.Location.X, tText.Location.Y, x, y);


                            // AxisXYScale puts both arrow ends in data coordinates, so the arrow
                            // follows the data when the view is zoomed. The marker and delta lines
                            // use a chart-fraction y instead.
                            tLine.Location.CoordinateFrame = CoordType.AxisXYScale;
                            tLine.IsClippedToChartRect = true;
                            tLine.Tag = "CL" + _CMovingIndex.ToString();
                            _CommentLines.Add(_CMovingIndex, tLine);
                            myPane.GraphObjList.Add(tLine);
                        }
                        else if (_dragObject == DragObject.CommentText)
                        {
                            // Same rebuild as for the dot, but the text end moves and the arrow
                            // now starts at the pointer and still ends at the dot.
                            TextObj tDot = _CommentDots[_CMovingIndex] as TextObj;

                            ArrowObj tLine = _CommentLines[_CMovingIndex] as ArrowObj;
                            TextObj tText = _CommentTexts[_CMovingIndex] as TextObj;

                            tText.Location.X = x;
                            tText.Location.Y = y;


                            _CommentLines.Remove(_CMovingIndex);
                            myPane.GraphObjList.Remove(tLine);

                            // The new arrow gets the same "CL" tag and key as the old one, so
                            // later drags of this comment find it again.
                            tLine = new ArrowObj(Color.Black, 1, x, y, tDot.Location.X, tDot.Location.Y);
                            tLine.Location.CoordinateFrame = CoordType.AxisXYScale;
                            tLine.IsClippedToChartRect = true;
                            tLine.Tag = "CL" + _CMovingIndex.ToString();
                            _CommentLines.Add(_CMovingIndex, tLine);
                            myPane.GraphObjList.Add(tLine);
                        }

                        // Invalidate forces a redraw, since changing object locations does not
                        // repaint the control by itself.
                        sender.Invalidate();
                        res = true;
                    }
                    else
                    {
                        res = false;
                    }
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            return res;
        }

        /// <summary>
        /// Lays out the six periodic cursors at P1 + k × spacing for k = 0 to 5, then refreshes
        /// their readouts. For example, P1 = 0.2 and spacing 0.05 put them at 0.2, 0.25, 0.3, 0.35,
        /// 0.4 and 0.45. All six text and line objects must already exist; if one is null, the
        /// exception is reported by the catch below.
        /// </summary>
        private void MovePeriodicCursors()
        {
            try
            {
                // Each cursor's label and line are set to the same x so that they stay aligned.
                _POneText.Location.X = _PeriodOneLeft;
                _POneLine.Location.X = _PeriodOneLeft;

                _PTwoText.Location.X = _PeriodOneLeft + _PeriodGap;
                _PTwoLine.Location.X = _PeriodOneLeft + _PeriodGap;

                _PThreeText.Location.X = _PeriodOneLeft + (_PeriodGap * 2);
                _PThreeLine.Location.X = _PeriodOneLeft + (_PeriodGap * 2);

                _PFourText.Location.X = _PeriodOneLeft + (_PeriodGap * 3);
                _PFourLine.Location.X = _PeriodOneLeft + (_PeriodGap * 3);

                _PFiveText.Location.X = _PeriodOneLeft + (_PeriodGap * 4);
                _PFiveLine.Location.X = _PeriodOneLeft + (_PeriodGap * 4);

                _PSixText.Location.X = _PeriodOneLeft + (_PeriodGap * 5);
                _PSixLine.Location.X = _PeriodOneLeft + (_PeriodGap * 5);

                // The readouts are refreshed only after all six positions are set, so GetPoint
                // sees the final layout.
                ShowPeriodicValues();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// ZedGraph mouse-down hook. It chooses what a following drag will move by reading the Tag
        /// of the nearest TextObj. Only labels are matched, so a cursor is grabbed by its text
        /// rather than by its line. Returning true marks the event as handled, so ZedGraph does not
        /// start its own zoom or pan.
        /// </summary>
        private bool _Graph_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            bool res = false;
            try
            {
                GraphPane pane = sender.GraphPane;

                PointF MousePt = new PointF(e.X, e.Y);
                Graphics g = CreateGraphics();
                object nearestObject = null;
                int nearestIndex = -1;

                // FindNearestObject needs a Graphics to measure text extents. It returns the
                // object under or nearest the point, which may be a curve or axis rather than a
                // GraphObj.
                pane.FindNearestObject(MousePt, g, out nearestObject, out nearestIndex);

                // Clicks on anything other than a tagged TextObj return false and leave the drag
                // state unchanged.
                if (nearestObject is TextObj)
                {
                    TextObj text = nearestObject as TextObj;
                    if (text.Tag != null)
                    {
                        if (text.Tag.ToString() == "M1")
                        {
                            _dragObject = DragObject.MarkerOne;
                        }
                        else if (text.Tag.ToString() == "M2")
                        {
                            _dragObject = DragObject.MarkerTwo;
                        }
                        else if (text.Tag.ToString() == "D1")
                        {
                            _dragObject = DragObject.DeltaOne;
                        }
                        else if (text.Tag.ToString() == "D2")
                        {
                            _dragObject = DragObject.DeltaTwo;
                        }
                        else if (text.Tag.ToString() == "P1")
                        {
                            // P1 takes the PeriodicOne path, which moves the start point; the
                            // index is still set to 1 here.
                            _PMovingIndex = 1;
                            _dragObject = DragObject.PeriodicOne;
                        }
                        else if ("P2P3P4P5P6".Contains(text.Tag.ToString()))
                        {
                            // The digit after "P" is turned into the number of spacing steps from
                            // P1. For example, "P4" gives 4 − 1 = 3, which mouse-move uses as the
                            // divisor for the new spacing.
                            _PMovingIndex = Convert.ToInt32(text.Tag.ToString().Substring(1)) - 1;
                            _dragObject = DragObject.PeriodicOther;
                        }
                        else if (text.Tag.ToString().Contains("CD"))
                        {
                            // Comment tags carry their key after a two-letter prefix, so "CD12"
                            // gives key 12. The same key is used for the dot, text and line
                            // collections.
                            _CMovingIndex = Convert.ToInt32(text.Tag.ToString().Substring(2));
                            _dragObject = DragObject.CommentDot;

                        }
                        else if (text.Tag.ToString().Contains("CT"))
                        {
                            _CMovingIndex = Convert.ToInt32(text.Tag.ToString().Substring(2));
                            _dragObject = DragObject.CommentText;
                        }

                        // Any tagged TextObj starts a drag here, including one whose tag matches
                        // none of the branches above; in that case _dragObject keeps its previous
                        // value.
                        _MouseDrag = true;
                        zedGraphControl.SuspendLayout();
                        res = true;
                    }
                    else
                    {
                        res = false;
                    }
                }
                else
                {
                    res = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            return res;
        }

        /// <summary>
        /// Creates marker one at data x xValue as a label and a full-height line, shows its readout
        /// controls and records it as placed. _MarkerOneShowed is what makes AddMarkers put the
        /// next marker down as marker two.
        /// </summary>
        private void AddMarkerOne(double xValue)
        {
            try
            {
                //Add marker one
                if (_MarkerOneComment != string.Empty)
                {
                    // A non-empty comment is drawn as an extra line above "M1". The tag stays "M1"
                    // in both cases, so dragging still works.
                    _MarkerOneText = new TextObj(_MarkerOneComment + "\nM1", xValue, 0);
                }
                else
                {
                    _MarkerOneText = new TextObj("M1", xValue, 0);
                }

                // XScaleYChartFraction places the x in data units and the y as a fraction of the
                // chart height, with 0 at the top. With bottom alignment the label sits just above
                // the plot area, whatever the y scale.
                _MarkerOneText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _MarkerOneText.Location.AlignH = AlignH.Center;
                _MarkerOneText.Location.AlignV = AlignV.Bottom;
                _MarkerOneText.FontSpec.Size = 7;
                _MarkerOneText.Tag = "M1";

                // The line runs from chart fraction 0 to 1, so it spans the whole plot height at
                // xValue. Clipping keeps it from being drawn when xValue is outside the visible x
                // range.
                _MarkerOneLine = new ArrowObj(Color.Black, 1, xValue, 0, xValue, 1);
                _MarkerOneLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _MarkerOneLine.IsClippedToChartRect = true;
                _MarkerOneLine.ZOrder = ZOrder.B_BehindLegend;
                _MarkerOneLine.Tag = "M1";

                // Both objects are added to the pane before the values are shown, and the caller
                // invalidates the control to make them appear.
                myPane.GraphObjList.Add(_MarkerOneText);
                myPane.GraphObjList.Add(_MarkerOneLine);

                lblMTimeOne.Visible = true;
                txtMOneTime.Visible = true;
                txtMOneValue.Visible = true;
                tsTimeDomain.Visible = true;

                lblM1XUnit.Visible = true;
                lblM1YUnit.Visible = true;

                ShowMarkerOneValues();

                _MarkerOneShowed = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Same as AddMarkerTwo's counterpart for marker one, but for marker two. It uses its own
        /// comment, tag "M2" and readout controls, and sets _MarkerTwoShowed.
        /// </summary>
        private void AddMarkerTwo(double xValue)
        {
            try
            {
                //Add marker Two
                if (_MarkerTwoComment != string.Empty)
                {
                    _MarkerTwoText = new TextObj(_MarkerTwoComment + "\nM2", xValue, 0);
                }
                else
                {
                    _MarkerTwoText = new TextObj("M2", xValue, 0);
                }

                _MarkerTwoText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _MarkerTwoText.Location.AlignH = AlignH.Center;
                _MarkerTwoText.Location.AlignV = AlignV.Bottom;
                _MarkerTwoText.FontSpec.Size = 7;
                _MarkerTwoText.Tag = "M2";

                _MarkerTwoLine = new ArrowObj(Color.Black, 1, xValue, 0, xValue, 1);
                _MarkerTwoLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _MarkerTwoLine.IsClippedToChartRect = true;
                _MarkerTwoLine.ZOrder = ZOrder.B_BehindLegend;
                _MarkerTwoLine.Tag = "M2";

                myPane.GraphObjList.Add(_MarkerTwoText);
                myPane.GraphObjList.Add(_MarkerTwoLine);

                lblMTimeTwo.Visible = true;
                txtMTwoTime.Visible = true;
                txtMTwoValue.Visible = true;
                tsTimeDomain.Visible = true;

                lblM2XUnit.Visible = true;
                lblM2YUnit.Visible = true;

                ShowMarkerTwoValues();

                _MarkerTwoShowed = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Creates the red D1/D2 cursor pair at the two data x positions, stores their gap, shows
        /// the delta readouts and marks the pair as placed. The stored gap is what lets a later D1
        /// drag carry D2 along.
        /// </summary>
        private void AddDelta(double xDeltaOne, double xDeltaTwo)
        {
            try
            {
                //Add delta One
                _DeltaOneText = new TextObj("D1", xDeltaOne, 0);
                _DeltaOneText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _DeltaOneText.Location.AlignH = AlignH.Center;
                _DeltaOneText.Location.AlignV = AlignV.Bottom;
                _DeltaOneText.FontSpec.Size = 7;
                _DeltaOneText.Tag = "D1";

                _DeltaOneLine = new ArrowObj(Color.Red, 1, xDeltaOne, 0, xDeltaOne, 1);
                _DeltaOneLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _DeltaOneLine.IsClippedToChartRect = true;
                _DeltaOneLine.ZOrder = ZOrder.B_BehindLegend;
                _DeltaOneLine.Tag = "D1";

                _DeltaTwoText = new TextObj("D2", xDeltaTwo, 0);
                _DeltaTwoText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _DeltaTwoText.Location.AlignH = AlignH.Center;
                _DeltaTwoText.Location.AlignV = AlignV.Bottom;
                _DeltaTwoText.FontSpec.Size = 7;
                _DeltaTwoText.Tag = "D2";

                _DeltaTwoLine = new  ArrowObj(Color.Red, 1, xDeltaTwo, 0, xDeltaTwo, 1);
                _DeltaTwoLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                _DeltaTwoLine.IsClippedToChartRect = true;
                _DeltaTwoLine.ZOrder = ZOrder.B_BehindLegend;
                _DeltaTwoLine.Tag = "D2";
                
                // The gap is taken from the line positions, so it equals xDeltaTwo − xDeltaOne. A
                // D2 left of D1 gives a negative gap.
                _DeltaGrap = _DeltaTwoLine.Location.X - _DeltaOneLine.Location.X;

                myPane.GraphObjList.Add(_DeltaOneText);
                myPane.GraphObjList.Add(_DeltaOneLine);
                myPane.GraphObjList.Add(_DeltaTwoText);
                myPane.GraphObjList.Add(_DeltaTwoLine);

                lblDeltaTimeOne.Visible = true;
                txtDeltaTimeOne.Visible = true;
                txtDeltaValueOne.Visible = true;

                lblDeltaTimeTwo.Visible = true;
                txtDeltaTimeTwo.Visible = true;
                txtDeltaValueTwo.Visible = true;

                lblDeltaGap.Visible = true;
                txtDeltaGap.Visible = true;
                // The second delta readout row is hidden in the frequency domain and shown in the
                // time domain.
                if(_CurrentMode == DynamicMode.FrequencyDomain)
                { 
                    lbldelta2.Visible = false;
                    txtdelta2.Visible = false;
                } else {
                    lbldelta2.Visible = true;
                    txtdelta2.Visible = true;
                }

                toolStrip1.Visible = true;

                ShowDeltaValues();

                // The flag is set only after every object and readout is in place. An exception on
                // the way leaves it false.
                _DeltaShowed = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        
        /// <summary>
        /// Places the next marker at the clicked x. The first call places marker one and later
        /// calls place marker two, since only _MarkerOneShowed is tested.
        /// </summary>
        private void AddMarkers(PointF mousePt, GraphPane pane)
        {
            try
            {
                string tCommentString = string.Empty;
                // Only the time domain asks for a comment. In other modes the comment stays empty,
                // and that empty string replaces the stored comment of the marker being placed.
                if (_CurrentMode == DynamicMode.TimeDomain)
                {
                    if (!_MarkerOneShowed)
                    {
                        tCommentString = _MarkerOneComment;
                    }
                    else
                    {
                        tCommentString = _MarkerTwoComment;
                    }

                    FFT.frmMarkerComments frm = new FFT.frmMarkerComments();
                    frm.Comment = tCommentString;
                    frm.ShowDialog();

                    // If the dialog reports no added comment, the marker keeps the comment it had
                    // before, which was prefilled into the dialog.
                    if (frm.CommentAdded)
                    {
                        tCommentString = frm.Comment;
                    }

                    frm.Dispose();
                }

                if (pane != null)
                {
                    double xValue;
                    double yValue;

                    pane.ReverseTransform(mousePt, out xValue, out yValue);

                    // Which marker is placed is decided by the same flag that chose the comment
                    // above, so the comment always goes to the matching marker.
                    if (!_MarkerOneShowed)
                    {
                        _MarkerOneComment = tCommentString;
                        AddMarkerOne(xValue);
                    }
                    else
                    {
                        _MarkerTwoComment = tCommentString;
                        AddMarkerTwo(xValue);
                    }

                    // The pending-add flag is cleared only when a marker was actually placed. With
                    // a null pane it stays set, even after the comment dialog has been shown.
                    _IsAddMarker = false;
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
        /// Places the delta pair from a click. D1 goes at the clicked x and D2 a fixed distance to
        /// its right on screen, both turned into data x before AddDelta builds the objects.
        /// </summary>
        private void AddDelta(PointF mousePt, GraphPane pane)
        {
            try
            {
                // The offset is 150 pixels, not a data amount, so the starting gap depends on the
                // current zoom. For example, a click at pixel 300 puts D2 at pixel 450. That point
                // may lie beyond the plot area, where the clipped line is not drawn.
                PointF mousePt1 = new PointF(mousePt.X + 150, mousePt.Y);
                if (pane != null)
                {
                    double xDeltaOne;
                    double yDeltaOne;

                    double xDeltaTwo;
                    double yDeltaTwo;

                    pane.ReverseTransform(mousePt, out xDeltaOne, out yDeltaOne);
                    // Only the x results are used, because delta cursors span the full chart
                    // height.
                    pane.ReverseTransform(mousePt1, out xDeltaTwo, out yDeltaTwo);

                    AddDelta(xDeltaOne, xDeltaTwo);

                    // The pending-delta flag is cleared only after the pair was created, and the
                    // control is then invalidated to draw it.
                    _IsAddDelta = false;
                    zedGraphControl.Invalidate();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        #endregion

    }
}
