/*
 * Places the vertical cursor lines on the pesgo1 chart (markers, a two-line delta pair and six
 * periodic lines) and fills the readouts next to it: each cursor's X, its Y from GetYValue, and
 * for the delta and periodic groups the spacing and its reciprocal. A typed position is snapped to
 * the nearer of two adjacent X data samples read from the chart and then written into
 * PeAnnotation.Line.XAxis. For each group, an index field (m_deltaOneIndex, m_periodicOneIndex)
 * marks the first line, and the other lines sit right after it in the same array. The Move methods
 * derive those other lines from the first line plus a gap field, then rebuild the coordinate
 * lists. The Show methods read those lists by position, so the lists must be rebuilt before the
 * Show methods run.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    /// <summary>
    /// Handling of cursors functionality (Delta, Periodic and Markers)
    /// </summary>
    public partial class TimeDomainPanel : UserControl
    {
        /// <summary>
        /// Set the Marker Position to the selected position.
        /// </summary>
        /// <param name="cursorName">Marker number (such as M1, M2...)</param>
        /// <param name="positionString">The position of Marker</param>
        private string SetMarkerPositionX(string cursorName, string positionString)
        {
            double yValue0 = 0.0;
            double yValue1 = 0.0;
            double temporaryPosition;
            // Text that is not a number moves nothing: the line's current X is returned, formatted
            // with at most three decimals like a successful result.
            if (!double.TryParse(positionString, out temporaryPosition))
            {
                return pesgo1.PeAnnotation.Line.XAxis[(int)vertLinesIndex[cursorName]].ToString("0.###");
            }
            // The sample index comes from dividing by pointsec and truncating toward zero; e.g.
            // with pointsec 0.5, a typed 1.2 gives index 2, so samples 2 and 3 are the two
            // candidates.
            int index = (int)(temporaryPosition / pointsec);

            // Both cells are X values (XDataCellProperty), read at index and index + 1.
            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, index, ref yValue0);
            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, index + 1, ref yValue1);
            int vertLineIndex = (int)vertLinesIndex[cursorName];
            // Snaps to the nearer sample, and a tie goes to the later one; e.g. samples 1.0 and
            // 1.5 with a typed 1.2 give distances 0.2 and 0.3, so the line moves to 1.0.
            if ((temporaryPosition - yValue0) < (yValue1 - temporaryPosition))
            {
                pesgo1.PeAnnotation.Line.XAxis[vertLineIndex] = yValue0;
                temporaryPosition = yValue0;
            }
            else
            {
                pesgo1.PeAnnotation.Line.XAxis[vertLineIndex] = yValue1;
                temporaryPosition = yValue1;
            }

            // Only lines whose label text contains "|HM" count as markers; any other line is moved
            // and redrawn but leaves the marker list and readouts untouched.
            if ((pesgo1.PeAnnotation.Line.XAxisText[vertLineIndex]).Contains("|HM")) // Marker cursors handling
            {
                // The marker number is the single character at offset 3 of the label text and is
                // 1-based, hence the markerIndex - 1 below; a character that is not a digit makes
                // Convert.ToInt32 throw.
                int markerIndex = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[vertLineIndex].Substring(3, 1));
                // Stores the snapped X together with the Y that GetYValue reports for it, keeping
                // m_markersCoord in step with the moved line.
                m_markersCoord[markerIndex - 1] = new PointF((float)pesgo1.PeAnnotation.Line.XAxis[vertLineIndex], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[vertLineIndex]));
              
                // The readout pair is chosen by cursorName, with X shown to three decimals and Y
                // to two; a name matching none of M1 to M3 updates only the stored coordinate.
                if (cursorName.Contains("M1"))
                {
                    textBox_marker1_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[vertLineIndex].ToString("0.###");
                    label_marker1_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[vertLineIndex]).ToString("0.##");

                }
                else if (cursorName.Contains("M2"))
                {
                    textBox_marker2_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[vertLineIndex].ToString("0.###");
                    label_marker2_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[vertLineIndex]).ToString("0.##");

                }
                else if (cursorName.Contains("M3"))
                {
                    textBox_marker3_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[vertLineIndex].ToString("0.###");
                    label_marker3_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[vertLineIndex]).ToString("0.##");
                }
               
                // m_cursorTextBoxValue is also written by SetDeltaCursorPositionX, so it holds
                // whatever value either method set last.
                m_cursorTextBoxValue = pesgo1.PeAnnotation.Line.XAxis[vertLineIndex];
                
            }
            // The chart image is rebuilt and repainted so the moved line appears; the returned
            // string is the snapped X, not the typed text.
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();
            return temporaryPosition.ToString("0.###");
        }



        /// <summary>
        /// Move Delta Cursors if Delta Cursors are clicked and dragged to left to right or right to left.
        /// </summary>
        private void MoveDeltaCursors()
        {
            try
            {
                // D2 is the slot right after D1 and is placed at D1 plus m_deltaGap, so moving D1
                // carries D2 along at the same spacing; e.g. D1 at 2.0 with a gap of 0.5 puts D2
                // at 2.5, and a negative gap puts D2 left of D1.
                pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = (float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] + m_deltaGap; ;
                // The list is rebuilt with D1 first and D2 second, the order ShowDeltaValues reads
                // as entries 0 and 1.
                m_deltaCursorsCoord.Clear();
                m_deltaCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])));
                m_deltaCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1])));
                // The chart is redrawn first; ShowDeltaValues then reads the list rebuilt just
                // above.
                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Refresh();
                ShowDeltaValues();
            }
            catch (Exception ex)
            {
                // Any failure, such as an index outside the annotation arrays, is shown to the
                // user and logged instead of propagating to the caller.
                MessageBox.Show(ex.Message, _ResManager.GetString("String1", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Show the delta cursors labels on the UI.
        /// </summary>
        private void ShowDeltaValues( )
        {
            // Each update is posted with BeginInvoke to the thread that owns the control, so the
            // method returns before the labels change; once the control is disposed nothing is
            // posted.
            if (!IsDisposed)
            {
                this.ultraLabel_delta1_label.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta1_label.Text = "D1"; });
                this.ultraLabel_delta1_label.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta1_label.Visible = true; });
                this.ultraLabel_delta2_label.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta2_label.Text = "D2"; });
                this.ultraLabel_delta2_label.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta2_label.Visible = true; });
                // The delegates read m_deltaCursorsCoord when they run, not when they are posted,
                // so if the list is rebuilt in between they show the newer positions.
                this.textBox_delta1_valueX.BeginInvoke((MethodInvoker)delegate () { this.textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###"); });
                this.textBox_delta1_valueX.BeginInvoke((MethodInvoker)delegate () { this.textBox_delta1_valueX.Visible = true; });
                this.btn_edit_delta1.BeginInvoke((MethodInvoker)delegate () { this.btn_edit_delta1.Visible = true; });
                this.textBox_delta2_valueX.BeginInvoke((MethodInvoker)delegate () { this.textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###"); });
                this.textBox_delta2_valueX.BeginInvoke((MethodInvoker)delegate () { this.textBox_delta2_valueX.Visible = true; });
                this.label_delta1_valueY.BeginInvoke((MethodInvoker)delegate () { this.label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.##"); });
                this.label_delta1_valueY.BeginInvoke((MethodInvoker)delegate () { this.label_delta1_valueY.Visible = true; });
                this.label_delta2_valueY.BeginInvoke((MethodInvoker)delegate () { this.label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.##"); });
                this.label_delta2_valueY.BeginInvoke((MethodInvoker)delegate () { this.label_delta2_valueY.Visible = true; });
                // The X unit for both cursors is resource String22 in the current UI culture.
                this.ultraLabel_delta1_unit_X.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta1_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture); });
                this.ultraLabel_delta1_unit_X.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta1_unit_X.Visible = true; });
                this.ultraLabel_delta2_unit_X.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta2_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture); });
                this.ultraLabel_delta2_unit_X.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta2_unit_X.Visible = true; });

                // The Y unit depends on the measurement type: resource String23 for ultrasonic
                // nodes, otherwise the literal "g".
                if (m_dynamicMeasurementNode.IsUltraSonic)
                {
                    this.ultraLabel_delta1_unit_Y.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta1_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture); });
                    this.ultraLabel_delta2_unit_Y.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta2_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture); });
                }
                else
                {
                    this.ultraLabel_delta1_unit_Y.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta1_unit_Y.Text = "g"; });
                    this.ultraLabel_delta2_unit_Y.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta2_unit_Y.Text = "g"; });
                }
                this.ultraLabel_delta1_unit_Y.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta1_unit_Y.Visible = true; });
                this.ultraLabel_delta2_unit_Y.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_delta2_unit_Y.Visible = true; });

                // Every element of the delta readout, including the edit buttons, is made visible,
                // so the whole group shows after the first move.
                this.ultraLabel_deltaLine1.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_deltaLine1.Visible = true; });
                this.ultraLabel_deltaCursor_deltaT.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_deltaCursor_deltaT.Visible = true; });
                // ΔT is the absolute X distance between the two cursors, so it stays positive when
                // D2 is left of D1; e.g. X values 2.0 and 2.5 give 0.5.
                this.textBox_deltaCursor_deltaT_value.BeginInvoke((MethodInvoker)delegate () { this.textBox_deltaCursor_deltaT_value.Text = Math.Abs(m_deltaCursorsCoord[1].X - m_deltaCursorsCoord[0].X).ToString("0.###"); });
                this.textBox_deltaCursor_deltaT_value.BeginInvoke((MethodInvoker)delegate () { this.textBox_deltaCursor_deltaT_value.Visible = true; });
                this.btn_edit_deltaCursor_deltaFreq.BeginInvoke((MethodInvoker)delegate () { this.btn_edit_deltaCursor_deltaFreq.Visible = true; });
                this.ultraLabel_deltaCursor_deltaT_Unit.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_deltaCursor_deltaT_Unit.Visible = true; });
                this.ultraLabel_deltaCursor_deltaF.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_deltaCursor_deltaF.Visible = true; });
                this.ultraLabel_deltaCursor_deltaF_value.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_deltaCursor_deltaF_value.Visible = true; });
                // ΔF is the reciprocal of ΔT, so 0.5 gives 2; with both cursors on the same X the
                // float division yields infinity rather than throwing.
                this.ultraLabel_deltaCursor_deltaF_value.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_deltaCursor_deltaF_value.Text = (1 / Math.Abs(m_deltaCursorsCoord[1].X - m_deltaCursorsCoord[0].X)).ToString("0.###"); });
                this.ultraLabel_deltaCursor_deltaF_unit.BeginInvoke((MethodInvoker)delegate () { this.ultraLabel_deltaCursor_deltaF_unit.Visible = true; });
               
            }
        }

        /// <summary>
        /// Set the selected delta Cursor's postion
        /// </summary>
        /// <param name="cursorName">Delta cursor name</param>
        /// <param name="positionString">cursor's position</param>
        private string SetDeltaCursorPositionX(string cursorName, string positionString)
        {
            double yValue0 = 0.0;
            double yValue1 = 0.0;
            int index;
            double temporaryPosition;
            // Only the D1 box passes typed text; text that is no number leaves D1 where it is.
            if (!double.TryParse(positionString, out temporaryPosition))
            {
                // This fallback returns D1's current X whatever cursorName is.
                return pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex].ToString("0.###");
            }
            // For D1, the typed X is snapped and D1 moves there; MoveDeltaCursors then keeps the
            // existing gap, so D2 shifts by the same amount.
            if (cursorName.Contains("D1")) // Delta cursors handling
            {
                // Same index estimate and bracketing samples as the marker path: the X is divided
                // by pointsec, truncated, and samples index and index + 1 are read.
                index = (int)(temporaryPosition / pointsec);
               
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, index, ref yValue0);
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, index + 1, ref yValue1);
                // The nearer sample wins and a tie goes to the later one; MoveDeltaCursors is
                // called in both branches so D2 and the coordinate list follow the new D1.
                if ((temporaryPosition - yValue0) < (yValue1 - temporaryPosition))
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = yValue0;
                    temporaryPosition = yValue0;
                    MoveDeltaCursors();
                }
                else
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = yValue1;
                    temporaryPosition = yValue1;
                    MoveDeltaCursors();
                }
                // The boxes are also set directly here, so they already hold the new values on
                // return, before the queued ShowDeltaValues updates run.
                textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###");
                this.textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###");
                label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.##");
                label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.##");
                // D1's X is parsed back from its box, so the stored value carries the display
                // rounding; e.g. 1.23456 is stored as 1.235.
                m_cursorTextBoxValue = Convert.ToDouble(textBox_delta1_valueX.Text);
            }
            else if (cursorName.Contains("D2"))
            {
                // For D2, D1 stays put: the gap becomes the snapped X minus D1's X, and
                // MoveDeltaCursors places D2 at D1 plus that gap; e.g. D1 at 1.0 and D2 snapped to
                // 1.25 give a gap of 0.25.
                index = (int)(temporaryPosition / pointsec);
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, index, ref yValue0);
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, index + 1, ref yValue1);
                if ((temporaryPosition - yValue0) < (yValue1 - temporaryPosition))
                {
                    // The gap is held as a float, so D2's final X is D1 plus a float-rounded gap
                    // and can differ slightly from the snapped sample.
                    m_deltaGap = (float)(yValue0 - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]);
                    temporaryPosition = yValue0;
                    MoveDeltaCursors();
                }
                else
                {
                    m_deltaGap = (float)(yValue1 - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]);
                    temporaryPosition = yValue1;
                    MoveDeltaCursors();
                }

                textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###");
                this.textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###");
                label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.##");
                label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.##");
                // D1's X is stored again here, not D2's, even though D2 was the cursor moved.
                m_cursorTextBoxValue = Convert.ToDouble(textBox_delta1_valueX.Text);
            }
            // A name matching neither D1 nor D2 skips the moves, only redraws, and returns the
            // typed value unsnapped.
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();
            return temporaryPosition.ToString("0.###");
        }



        /// <summary>
        /// Move Periodic Cursors if Periodic Cursors are clicked and dragged to left to right or right to left.
        /// </summary>
        private void MovePeriodicCursors()
        {
            try
            {
                // The five slots after P1 are set to P1 plus one to five times m_periodicGap, so
                // P1 and the gap fix all six lines; e.g. P1 at 1.0 with a gap of 0.2 gives 1.2,
                // 1.4, 1.6, 1.8 and 2.0.
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = (float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap;
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2] = (float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + (m_periodicGap * 2);
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3] = (float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + (m_periodicGap * 3);
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4] = (float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + (m_periodicGap * 4);
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5] = (float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + (m_periodicGap * 5);
                // The list is rebuilt in P1 to P6 order, each with Y from GetYValue;
                // ShowPeriodicValues reads entries 0 to 5 by position.
                m_periodicCursorsCoord.Clear();
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5], (float)GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5])));
                // The chart is redrawn before the readouts are filled from the rebuilt list.
                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Refresh();
                ShowPeriodicValues();
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and logged rather than propagated to the
                // caller.
                MessageBox.Show(ex.Message, _ResManager.GetString("String1", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }


        /// <summary>
        /// Show the periodic cursors labels on the UI
        /// </summary>
        private void ShowPeriodicValues()
        {
            // Unlike ShowDeltaValues, this sets the controls directly, so it has to run on the
            // thread that owns them, and it needs all six entries in m_periodicCursorsCoord.
            ultraLabel_periodicCursor1_label.Text = "P1";
            ultraLabel_periodicCursor1_label.Visible = true;
            ultraLabel_periodicCursor2_label.Text = "P2";
            ultraLabel_periodicCursor2_label.Visible = true;
            ultraLabel_periodicCursor3_label.Text = "P3";
            ultraLabel_periodicCursor3_label.Visible = true;
            ultraLabel_periodicCursor4_label.Text = "P4";
            ultraLabel_periodicCursor4_label.Visible = true;
            ultraLabel_periodicCursor5_label.Text = "P5";
            ultraLabel_periodicCursor5_label.Visible = true;
            ultraLabel_periodicCursor6_label.Text = "P6";
            ultraLabel_periodicCursor6_label.Visible = true;
            // Only P1's X is in an editable box with an edit button; P2 to P6 show their X in
            // plain labels, since they follow from P1 and the gap.
            textBox_periodicCursor1_valueX.Text = m_periodicCursorsCoord[0].X.ToString("0.###");
            textBox_periodicCursor1_valueX.Visible = true;
            btn_edit_periodic1.Visible = true;

            label_periodicCursor1_valueY.Text = m_periodicCursorsCoord[0].Y.ToString("0.##");
            label_periodicCursor1_valueY.Visible = true;

            label_periodicCursor2_valueX.Text = m_periodicCursorsCoord[1].X.ToString("0.###");
            label_periodicCursor2_valueX.Visible = true;
            label_periodicCursor2_valueY.Text = m_periodicCursorsCoord[1].Y.ToString("0.##");
            label_periodicCursor2_valueY.Visible = true;

            label_periodicCursor3_valueX.Text = m_periodicCursorsCoord[2].X.ToString("0.###");
            label_periodicCursor3_valueX.Visible = true;
            label_periodicCursor3_valueY.Text = m_periodicCursorsCoord[2].Y.ToString("0.##");
            label_periodicCursor3_valueY.Visible = true;

            label_periodicCursor4_valueX.Text = m_periodicCursorsCoord[3].X.ToString("0.###");
            label_periodicCursor4_valueX.Visible = true;
            label_periodicCursor4_valueY.Text = m_periodicCursorsCoord[3].Y.ToString("0.##");
            label_periodicCursor4_valueY.Visible = true;

            label_periodicCursor5_valueX.Text = m_periodicCursorsCoord[4].X.ToString("0.###");
            label_periodicCursor5_valueX.Visible = true;
            label_periodicCursor5_valueY.Text = m_periodicCursorsCoord[4].Y.ToString("0.##");
            label_periodicCursor5_valueY.Visible = true;

            label_periodicCursor6_valueX.Text = m_periodicCursorsCoord[5].X.ToString("0.###");
            label_periodicCursor6_valueX.Visible = true;
            label_periodicCursor6_valueY.Text = m_periodicCursorsCoord[5].Y.ToString("0.##");
            label_periodicCursor6_valueY.Visible = true;

            // Every X unit is resource String22, and each Y unit below depends on IsUltraSonic in
            // the same way as in the delta readout.
            ultraLabel_periodicCursor1_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
            ultraLabel_periodicCursor1_unit_X.Visible = true;
            ultraLabel_periodicCursor2_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
            ultraLabel_periodicCursor2_unit_X.Visible = true;
            ultraLabel_periodicCursor3_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
            ultraLabel_periodicCursor3_unit_X.Visible = true;
            ultraLabel_periodicCursor4_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
            ultraLabel_periodicCursor4_unit_X.Visible = true;
            ultraLabel_periodicCursor5_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
            ultraLabel_periodicCursor5_unit_X.Visible = true;
            ultraLabel_periodicCursor6_unit_X.Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
            ultraLabel_periodicCursor6_unit_X.Visible = true;

            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                ultraLabel_periodicCursor1_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                ultraLabel_periodicCursor2_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                ultraLabel_periodicCursor3_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                ultraLabel_periodicCursor4_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                ultraLabel_periodicCursor5_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                ultraLabel_periodicCursor6_unit_Y.Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
            }
            else
            {
                ultraLabel_periodicCursor1_unit_Y.Text = "g";
                ultraLabel_periodicCursor2_unit_Y.Text = "g";
                ultraLabel_periodicCursor3_unit_Y.Text = "g";
                ultraLabel_periodicCursor4_unit_Y.Text = "g";
                ultraLabel_periodicCursor5_unit_Y.Text = "g";
                ultraLabel_periodicCursor6_unit_Y.Text = "g";
            }
            ultraLabel_periodicCursor1_unit_Y.Visible = true;
            ultraLabel_periodicCursor2_unit_Y.Visible = true;
            ultraLabel_periodicCursor3_unit_Y.Visible = true;
            ultraLabel_periodicCursor4_unit_Y.Visible = true;
            ultraLabel_periodicCursor5_unit_Y.Visible = true;
            ultraLabel_periodicCursor6_unit_Y.Visible = true;
            
            // Every element of the periodic readout is made visible, so the whole group shows
            // after the first move.
            ultraLabel_periodicCursorLine1.Visible = true;
            ultraLabel_periodicCursorLine2.Visible = true;
            ultraLabel_periodicCursorLine3.Visible = true;
            ultraLabel_periodicCursorLine4.Visible = true;
            ultraLabel_periodicCursorLine5.Visible = true;
            ultraLabel_periodicCursor_deltaF.Visible = true;
            // The period is the distance between P1 and P2, which MovePeriodicCursors makes equal,
            // up to float rounding, to the spacing of every neighbouring pair; e.g. a gap of 0.2
            // shows 0.2.
            textBox_periodicCursor_deltaT_value.Text = Math.Abs(m_periodicCursorsCoord[1].X - m_periodicCursorsCoord[0].X).ToString("0.###");
            textBox_periodicCursor_deltaT_value.Visible = true; ;
            btn_edit_periodicCursor_deltaT.Visible = true;
            ultraLabel_periodicCursor_deltaF_unit.Visible = true;
            ultraLabel_periodicCursor_deltaT.Visible = true; ;
            ultraLabel_periodicCursor_deltaF_value.Visible = true;
            // The frequency is 1 over that period, so 0.2 gives 5; if P1 and P2 share an X, the
            // float division yields infinity instead of throwing.
            ultraLabel_periodicCursor_deltaF_value.Text = (1 / Math.Abs(m_periodicCursorsCoord[1].X - m_periodicCursorsCoord[0].X)).ToString("0.###");
            ultraLabel_periodicCursor_deltaT_unit.Visible = true;
        }
    }
}
