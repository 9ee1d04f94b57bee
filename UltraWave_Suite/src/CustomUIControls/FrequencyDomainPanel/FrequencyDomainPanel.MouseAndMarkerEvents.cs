/*
 * Handles mouse and button interaction on the frequency chart `pesgo1`: placing, dragging and
 * snapping markers, a two-line delta cursor, a six-line periodic cursor and free text annotations,
 * and switching between the loading, widget and full layouts. Buttons and the comment dialog
 * mostly just arm a pending flag such as `m_addingMarker`. The next click on the chart, in
 * `pesgo1_MouseClick`, uses up that flag and draws the lines at slots taken from
 * `m_vertLinesCounter`, with each group placed in consecutive slots. Dragging starts in the
 * hot-spot handlers, which set a drag flag and `nDragIndexA`. `pesgo1_MouseMove` then follows the
 * clamped pointer, and `pesgo1_MouseUp` snaps the line to the nearest sample and recomputes the
 * gaps. The kind of line is told from its annotation text, which contains "|HM", "|HD" or "|HP"
 * followed by a number.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;

using System.Security.Cryptography;

using System.IO.Compression;

#endregion //Using Directives

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Property identifiers passed to `PEvgetcellW` to read one cell of the chart's X data or Y
        /// data by sample index; the snapping code in `pesgo1_MouseUp` uses them.
        /// </summary>
        private const int PeXDataProperty = 2135;
        private const int PeYDataProperty = 2140;

        /// <summary>
        /// Shows the loading picture in place of the chart, keeping whichever layout (widget or
        /// full) was last chosen.
        /// </summary>
        public void ShowLoading()
        {
            if (m_isShowedAsWidget)
            {
                ShowAsWidget();
            }
            else 
            {
                ShowAsFull(); 
            }
            pesgo1.Visible = false;
            ultraPictureBox1.Enabled = true;
            ultraPictureBox1.Visible = true;

            // `BeginInvoke` queues the repaint to run after the current message is handled; it is
            // skipped once the control is disposed, because invoking on a disposed control throws.
            if (!IsDisposed)
            {
                BeginInvoke(new MethodInvoker(Refresh));
            }

        }

        /// <summary>
        /// Reverses `ShowLoading`: hides the loading picture and shows the chart again.
        /// </summary>
        public void StopLoading()
        {
            ultraPictureBox1.Visible = false;
            pesgo1.Visible = true;
        }

        /// <summary>
        /// Collapses the header row and the right-hand column to zero size so only the chart area
        /// remains; the flag is set so that `ShowLoading` later picks this layout again.
        /// </summary>
        public void ShowAsWidget()
        {
            tableLayoutPanel1.RowStyles[0].Height = 0;
            tableLayoutPanel1.ColumnStyles[1].Width = 0;
            tableLayoutPanel1.Visible = true;
            m_isShowedAsWidget = true;
            
            // Called after the row and column sizes change, so the loading picture is positioned
            // against the new layout.
            SetLoadingPicturePosition();
        }

        /// <summary>
        /// Restores the header row (54 px, absolute) and the right column (307 px), clears the
        /// widget flag and repaints at once.
        /// </summary>
        public void ShowAsFull()
        {
            tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel1.RowStyles[0].Height = 54;
            tableLayoutPanel1.ColumnStyles[1].Width = 307;
            m_isShowedAsWidget = false;

            SetLoadingPicturePosition();
            tableLayoutPanel1.Visible = true;

            this.Refresh();
        }

        /// <summary>
        /// Asks for an optional comment in a modal dialog, then either places a new marker at once
        /// or arms placement for the next chart click.
        /// </summary>
        private void btn_AddMarker_Click(object sender, EventArgs e)
        {
            FFT.frmMarkerComments frmMarkerComments = new UltraWave_Suite.FFT.frmMarkerComments();
            frmMarkerComments.ShowDialog();

            if (frmMarkerComments.CommentAdded)
            {
                // The label number is one past the count of markers placed so far; for example,
                // with `m_markerCounter` at 2 the label is "M3", and any comment goes on a second
                // line.
                m_markerTxt = "M" + (m_markerCounter + 1);

                if (frmMarkerComments.Comment != string.Empty)
                {
                    m_markerTxt += "\n" + frmMarkerComments.Comment;
                }

                // With the data cross cursor on, the marker goes straight to the X value of the
                // sample under the cursor, using the next free line slot.
                if (pesgo1.PeUserInterface.Cursor.Mode == Gigasoft.ProEssentials.Enums.CursorMode.DataCross)
                {
                    DrawVertLine(m_markerTxt, pesgo1.PeData.X[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point], m_vertLinesCounter);
                   
                    // The counter is raised before building the key, so the key matches the label
                    // built above (counter 2 gives label "M3" and key "M3").
                    m_markerCounter++;
                    vertLinesIndex.Add("M" + m_markerCounter, m_vertLinesCounter);
                    m_vertLinesCounter++;
                }
                else
                {
                    // Without the data cross there is no picked sample, so `pesgo1_MouseClick`
                    // places the marker where the user clicks next, using the label kept in
                    // `m_markerTxt`.
                    m_addingMarker = true;
                }
            }

            frmMarkerComments.Dispose();
        }

        /// <summary>
        /// Switches the chart between the data cross cursor and no cursor. The data cross mode is
        /// what lets `btn_AddMarker_Click` place a marker immediately. The image is rebuilt before
        /// `Refresh` so the change is drawn.
        /// </summary>
        void checkBox_showCursor_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_showCursor.Checked)
            {
                pesgo1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.DataCross;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
            }
            else
            {
                pesgo1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.NoCursor;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh(); 
            }
        }

        /// <summary>
        /// Finds the first line annotation whose text contains "|HM1" and moves its X to -1. The
        /// entry itself stays in the annotation arrays, and nothing happens if no match is found.
        /// </summary>
        void btn_deleteMarker1_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < pesgo1.PeAnnotation.Line.XAxisText.Length(); i++)
            {
                if (pesgo1.PeAnnotation.Line.XAxisText[i].Contains("|HM1"))
                {
                    pesgo1.PeAnnotation.Line.XAxis[i] = -1;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                    return;
                }
            }
        }

        /// <summary>
        /// Ends a drag. Double buffering on `m_lifeTileViewForm`, which `pesgo1_MouseDown` turned
        /// off, is queued to be turned back on.
        /// </summary>
        void pesgo1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BeginInvoke(new MethodInvoker(m_lifeTileViewForm.TurnOnFormLevelDoubleBuffering));
            BeginInvoke(new MethodInvoker(m_lifeTileViewForm.Refresh));

            // `vertLineDragging` and `nDragIndexA` were set by `pesgo1_PeVertLineAnnotHotSpot`;
            // while dragging, `pesgo1_MouseMove` left the line at the raw pointer X, and it is
            // snapped to a real sample here.
            if (vertLineDragging)
            {
                float xData1 = 0;
                float xData2 = 0;
                float yData = 0;
                int xPointNb;

                // Periodic group: the second line (`m_periodicOneIndex + 1`) is always snapped,
                // whichever periodic line was dragged, because the gap is measured from it.
                if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HP"))
                {
                    // Snapping takes the sample index at or below X by dividing by `pointsec`,
                    // reads that sample's X and the next one's, and keeps the closer. For example,
                    // with `pointsec` 0.5 and X = 1.2 this gives index 2; if those samples lie at
                    // 1.0 and 1.5, then 0.2 < 0.3 picks 1.0, and a tie goes to the upper sample.
                    xPointNb = (int)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] / pointsec);
                    Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                        xPointNb, ref xData1);
                    Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                        xPointNb + 1, ref xData2);
                    if (pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - xData1 <
                        xData2 - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = xData1;
                    }
                    else
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = xData2;
                    }
                    // The digits after the three-character prefix give the line's position in the
                    // group: 1 for the first line, 2 for the second, and so on.
                    m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));
                    // Dragging the first line moves the whole group, so it is snapped too and the
                    // gap is taken as the distance between the first two snapped lines.
                    if (m_periodicGapCoef == 1)
                    {
                        xPointNb = (int)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] / pointsec);
                        Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                            xPointNb, ref xData1);
                        Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                            xPointNb + 1, ref xData2);
                        if (pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] - xData1 <
                            xData2 - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])
                        {
                            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = xData1;
                        }
                        else
                        {
                            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = xData2;
                        }
                        m_periodicGap =
                            (float)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
                        MovePeriodicCursors();
                    }
                    else
                    {
                        // For any other periodic line, the coefficient is reread from the second
                        // line's text, so the gap is rebuilt from the two snapped lines rather
                        // than from the dragged one.
                        m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[m_periodicOneIndex + 1].Substring(3));
                        // Decrementing turns a line position into a gap count; for the second
                        // line, coefficient 2 becomes 1 and the gap is the full distance from the
                        // first line. Nothing is updated if the dragged line ended left of the
                        // first.
                        if (m_periodicGapCoef > 1 && pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] > pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])
                        {
                            m_periodicGapCoef--;
                            m_periodicGap =
                                (float)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]) / m_periodicGapCoef;
                            MovePeriodicCursors();
                        }
                    }
                }
                else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HM"))
                {
                    // Marker: only the dragged line is snapped, and its coordinate on the trace is
                    // saved for the marker readouts.
                    PointF coord = new PointF();

                    // The Y value is read at the same sample index the X was snapped to, so the
                    // stored coordinate lies on the trace.
                    xPointNb = (int)(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] / pointsec);
                    Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                        xPointNb, ref xData1);
                    Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                        xPointNb + 1, ref xData2);

                    // Same nearest-sample choice as above, with the tie going to the upper sample.
                    if (pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] - xData1 <
                        xData2 - pesgo1.PeAnnotation.Line.XAxis[nDragIndexA])
                    {
                        pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = xData1;
                        coord.X = xData1;

                        Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeYDataProperty,
                            xPointNb, ref yData);
                        coord.Y = yData;
                    }
                    else
                    {
                        pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = xData2;
                        coord.X = xData2;

                        Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeYDataProperty,
                            xPointNb + 1, ref yData);
                        coord.Y = yData;
                    }

                    // Only the single digit after the prefix is read as the marker number, which
                    // indexes `m_markersCoord` as number minus one.
                    int labelValue = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3, 1));

                    // The marker's own entry is updated. A marker placed on the data cross has no
                    // entry yet.
                    if (labelValue <= m_markersCoord.Count)
                        m_markersCoord[labelValue - 1] = coord;
                    else
                        m_markersCoord.Add(coord);
                    
                    // The readouts for markers 1 to 3 show the snapped X and a Y recomputed by
                    // `GetYValue`. Higher numbers update only `m_markersCoord`.
                    if (labelValue == 1)
                    {
                        textBox_marker1_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
                        label_marker1_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.###");
                    }
                    else if (labelValue == 2)
                    {
                        textBox_marker2_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
                        label_marker2_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.###");
                    }
                    else if (labelValue == 3)
                    {
                        textBox_marker3_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
                        label_marker3_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.###");
                    }
                }
                else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HD"))
                {
                    // Delta pair: the second line is snapped first, and its sample index is kept
                    // in `m_D2PointNb` for the delta readouts.
                    xPointNb = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] / pointsec);
                    Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                        xPointNb, ref xData1);
                    Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                        xPointNb + 1, ref xData2);
                    if (pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - xData1 <
                        xData2 - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1])
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = xData1;
                        m_D2PointNb = xPointNb;
                    }
                    else
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = xData2;
                        m_D2PointNb = xPointNb + 1;
                    }
                    // A coefficient above 1 means the second line was dragged. After decrementing,
                    // the gap is the D1–D2 distance divided by the gaps between them; it is
                    // updated only if the line is still right of D1.
                    m_deltaGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));
                    if (m_deltaGapCoef > 1)
                    {
                        if (pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] > pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])
                        {
                            m_deltaGapCoef--;
                            m_deltaGap =
                                (float)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;
                            MoveDeltaCursors();
                        }
                    }
                    else
                    {
                        // Otherwise the first line was dragged, so it is snapped as well, with its
                        // sample index recorded in `m_D1PointNb`. The gap is then rebuilt from the
                        // two snapped positions.
                        xPointNb = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] / pointsec);
                        Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                            xPointNb, ref xData1);
                        Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PeXDataProperty,
                            xPointNb + 1, ref xData2);
                        if (pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] - xData1 <
                            xData2 - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])
                        {
                            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = xData1;
                            m_D1PointNb = xPointNb;
                        }
                        else
                        {
                            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = xData2;
                            m_D1PointNb = xPointNb + 1;
                        }                        
                        m_deltaGap =
                            (float)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;
                        MoveDeltaCursors();
                    }
                }

                // A full reinitialise is done once the drag ends, while `pesgo1_MouseMove` only
                // calls `ResetImage` for each move.
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
                vertLineDragging = false;
            }
            // Annotation drags need no snapping; clearing the flag stops `pesgo1_MouseMove` from
            // moving the annotation.
            if (annotationDragging)
            {
                annotationDragging = false;
            }
        }

        /// <summary>
        /// Writes the cursor's subset, point index and that point's X and Y data into this
        /// control's `Text` each time the chart cursor moves.
        /// </summary>
        void pesgo1_PeCursorMoved(object sender, System.EventArgs e)
        {
            this.Text = "Subset " + Convert.ToString(pesgo1.PeUserInterface.Cursor.Subset) + " Point # " +
                                   Convert.ToString(pesgo1.PeUserInterface.Cursor.Point) + " XData = " +
                                   Convert.ToString(pesgo1.PeData.X[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point]) + " YData = " +
                                   Convert.ToString(pesgo1.PeData.Y[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point]);
        }

        /// <summary>
        /// Raised when a vertical line annotation's hot spot is grabbed; it records which
        /// annotation to move and starts the drag handled by `pesgo1_MouseMove` and
        /// `pesgo1_MouseUp`.
        /// </summary>
        void pesgo1_PeVertLineAnnotHotSpot(object sender, Gigasoft.ProEssentials.EventArg.GraphAnnotHotSpotEventArgs e)
        {
            vertLineDragging = true;
            nDragIndexA = e.AnnotationIndex;
        }

        /// <summary>
        /// Arms delta cursor placement for the next chart click; it does nothing while a delta pair
        /// is already shown.
        /// </summary>
        void btn_addDeltaCursor_Click(object sender, System.EventArgs e)
        {
            if (!m_deltaCursorShowed)
            {
                m_addingDeltaCursor = true;
            }
        }

        /// <summary>
        /// The comment is kept in `m_markerTxt`, the same field markers use, and is drawn by the
        /// next chart click in `pesgo1_MouseClick`.
        /// </summary>
        void btn_addAnnotation_Click(object sender, System.EventArgs e)
        {
            FFT.frmMarkerComments frmMarkerComments = new UltraWave_Suite.FFT.frmMarkerComments();
            frmMarkerComments.ShowDialog();

            if (frmMarkerComments.CommentAdded)
            {
                m_markerTxt = frmMarkerComments.Comment;
                m_addingAnnotation = true;
            }
        }

        void pesgo1_PeGraphAnnotHotSpot(object sender, Gigasoft.ProEssentials.EventArg.GraphAnnotHotSpotEventArgs e)
        {
            //Comments annotations are locked
            if (pesgo1.PeAnnotation.Graph.Text[e.AnnotationIndex].StartsWith("#"))
            {
                return;
            }

            // Shares `nDragIndexA` with vertical line drags; here it indexes the graph annotation
            // arrays instead.
            annotationDragging = true;
            nDragIndexA = e.AnnotationIndex;
        }

        /// <summary>
        /// Tracks the pointer during a drag: the last mouse position is turned into graph
        /// coordinates, clamped, and applied to whatever line or annotation is being dragged.
        /// </summary>
        void pesgo1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int pIndex, X, Y;
            double XValue = 0;
            double YValue1 = 0;

            Point p = pesgo1.PeUserInterface.Cursor.LastMouseMove;
            X = p.X;
            Y = p.Y;

            pIndex = 0;

            // `pIndex` is only a required argument; just `XValue` and `YValue1` are used after the
            // conversion.
            pesgo1.PeFunction.ConvPixelToGraph(ref pIndex, ref X, ref Y, ref XValue, ref YValue1, false, false, false);

            // Clamping keeps dragged items inside the manual axis ranges; for example, with
            // `ManualMinX` 0, a pointer at X = -3.2 places the line at 0.
            if (XValue <= pesgo1.PeGrid.Configure.ManualMinX)
            {
                XValue = pesgo1.PeGrid.Configure.ManualMinX;
            }
            else if (XValue >= pesgo1.PeGrid.Configure.ManualMaxX)
            {
                XValue = pesgo1.PeGrid.Configure.ManualMaxX;
            }

            if (YValue1 <= pesgo1.PeGrid.Configure.ManualMinY)
            {
                YValue1 = pesgo1.PeGrid.Configure.ManualMinY;
            }
            else if (YValue1 >= pesgo1.PeGrid.Configure.ManualMaxY)
            {
                YValue1 = pesgo1.PeGrid.Configure.ManualMaxY;
            }

            if (vertLineDragging)
            {
                if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HP"))
                {
                    // Moving a periodic line other than the first rescales the group. Lines are
                    // drawn at first X + gap × (position − 1), so the gap is (X − first) ÷
                    // (position − 1). Dragging the third line to 10 with the first at 4 gives a
                    // gap of 3.
                    m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));
                    if (m_periodicGapCoef > 1)
                    {
                        if (XValue > pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])
                        {
                            m_periodicGapCoef--;
                            m_periodicGap = (float)(XValue - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]) / m_periodicGapCoef;
                            MovePeriodicCursors();
                        }
                    }
                    else if (m_periodicGapCoef == 1)
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = XValue;                        
                        MovePeriodicCursors();
                    }                    
                }
                else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HD"))
                {
                    // Same rules as the periodic case, applied to the D1/D2 pair: the second line
                    // rescales the gap, and the first line moves alone with the gap kept.
                    m_deltaGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));
                    if (m_deltaGapCoef > 1)
                    {
                        if (XValue > pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])
                        {
                            m_deltaGapCoef--;
                            m_deltaGap = (float)(XValue - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;
                            MoveDeltaCursors();
                        }
                    }
                    else if (m_deltaGapCoef == 1)
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = XValue;
                        MoveDeltaCursors();
                    }
                }
                else //Move regular cursors
                {
                    // Marker lines follow the raw pointer X here; they snap to a sample only on
                    // mouse up.
                    pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = (float)XValue;
                    // The empty-text check guards the `Substring` call, which would throw on text
                    // shorter than four characters.
                    if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA] != string.Empty)
                    {
                        int labelValue = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3, 1));
                        if (labelValue == 1)
                        {
                            textBox_marker1_valueX.Text = XValue.ToString("0.###");
                            label_marker1_valueY.Text = GetYValue(XValue).ToString("0.###");
                        }
                        else if (labelValue == 2)
                        {
                            textBox_marker2_valueX.Text = XValue.ToString("0.###");
                            label_marker2_valueY.Text = GetYValue(XValue).ToString("0.###");
                        }
                        else if (labelValue == 3)
                        {
                            textBox_marker3_valueX.Text = XValue.ToString("0.###");
                            label_marker3_valueY.Text = GetYValue(XValue).ToString("0.###");
                        }
                    }
                }

                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Refresh();
            }

            // An annotation follows the pointer in both X and Y, within the clamped axis ranges.
            if (annotationDragging)
            {
                pesgo1.PeAnnotation.Graph.X[nDragIndexA] = (float)XValue;
                pesgo1.PeAnnotation.Graph.Y[nDragIndexA] = (float)YValue1;
                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Refresh();
            }
        }

        /// <summary>
        /// Switches markers on individual data points on or off and rebuilds the image so the
        /// change is drawn.
        /// </summary>
        void checkBox_showDataPoints_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_showDataPoints.Checked)
            {
                pesgo1.PePlot.MarkDataPoints = true;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
            }
            else
            {
                pesgo1.PePlot.MarkDataPoints = false;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
            }
        }

        /// <summary>
        /// Uses up whichever placement flags the buttons armed. Each block is a separate `if`, so
        /// every armed mode acts on the same click.
        /// </summary>
        void pesgo1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_addingMarker)
            {
                int pIndex = 0;

                Point p = pesgo1.PeUserInterface.Cursor.LastMouseMove;

                PointF coord = GetNearestPoint(p.X, p.Y, ref pIndex);

                int labelValue = 0;
                int marker1Index = -1;
                bool isNewLineCursor = false;

                // "M1" and "M2" each keep one fixed line slot. A slot is taken from
                // `m_vertLinesCounter` the first time and reused afterwards, so placing them again
                // moves the existing line instead of adding one.
                if (m_markerTxt.Contains("M1"))
                {
                    labelValue = 1;

                    if (m_marker1Index < 0)
                    {
                        marker1Index = m_vertLinesCounter;
                        m_marker1Index = marker1Index;
                        isNewLineCursor = true;
                    }
                    else
                    {
                        marker1Index = m_marker1Index;
                    }

                    vertLinesIndex.Add("M1", marker1Index);
                    m_markerOneShowed = true;

                    // When marker 2 is already shown, marker 1's coordinate is inserted at the
                    // front, so `m_markersCoord` stays ordered by marker number, matching the
                    // number-minus-one indexing in `pesgo1_MouseUp`.
                    if (m_markerTwoShowed)
                    {
                        m_markersCoord.Insert(0, coord);
                        ultraLabel_markerLine1.Visible = true;
                    }
                    else
                    {
                        m_markersCoord.Add(coord);
                    }
                }
                else if (m_markerTxt.Contains("M2"))
                {
                    labelValue = 2;
                    
                    if (m_marker2Index < 0)
                    {
                        marker1Index = m_vertLinesCounter;
                        m_marker2Index = marker1Index;
                        isNewLineCursor = true;
                    }
                    else
                    {
                        marker1Index = m_marker2Index;
                    }

                    vertLinesIndex.Add("M2", marker1Index);                    
                    m_markerTwoShowed = true;

                    if (m_markerOneShowed)
                    {
                        ultraLabel_markerLine1.Visible = true;
                    }
                    m_markersCoord.Add(coord);
                }
                else
                {
                    // Other markers always take a new slot and are numbered one past the current
                    // count.
                    labelValue = m_markerCounter + 1;
                    marker1Index = m_vertLinesCounter;
                    isNewLineCursor = true;

                    vertLinesIndex.Add("M" + labelValue, marker1Index);
                    m_markersCoord.Add(coord);
                }
                
                DrawVertLine(m_markerTxt, coord.X, marker1Index);
                m_addingMarker = false;
                m_markerCounter++;

                ShowMarkerValue(labelValue);

                // The shared slot counter advances only when a new slot was taken, so reused M1/M2
                // slots do not leave gaps.
                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                ultraExpandableGroupBox_markers.Expanded = true;
            }

            if (m_addingAnnotation)
            {
                int pIndex = 0;

                Point p = pesgo1.PeUserInterface.Cursor.LastMouseMove;

                PointF coord = GetNearestPoint(p.X, p.Y, ref pIndex);

                // The annotation is drawn at the pixel position of the click and takes its own
                // line slot, which is recorded in `m_pointCommentsList`.
                DrawAnnotation(m_markerTxt, p.X, p.Y, m_vertLinesCounter);
                m_addingAnnotation = false;
                m_commentCounter++;

                m_pointCommentsList.Add(m_vertLinesCounter);
                m_vertLinesCounter++;
            }

            if (m_addingDeltaCursor)
            {
                Point p = pesgo1.PeUserInterface.Cursor.LastMouseMove;

                // D1 goes at the sample nearest the click and D2 at the sample nearest a point 150
                // px to its right; both sample indexes are stored for the delta readouts.
                PointF firstCoord = GetNearestPoint(p.X, p.Y, ref m_D1PointNb);
                int deltaOneIndex = -1;
                bool isNewLineCursor = false;

                PointF secondCoord = GetNearestPoint(p.X + 150, p.Y, ref m_D2PointNb);

                if (m_deltaOneIndex < 0)
                {
                    deltaOneIndex = m_vertLinesCounter;
                    m_deltaOneIndex = deltaOneIndex;
                    isNewLineCursor = true;
                }
                else
                {
                    deltaOneIndex = m_deltaOneIndex;
                }

                // D1 and D2 must sit in consecutive slots, because the drag code reaches D2 as
                // `m_deltaOneIndex + 1`. The counter therefore advances once after each new line.
                DrawVertLine("D1", firstCoord.X, deltaOneIndex);

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                DrawVertLine("D2", secondCoord.X, deltaOneIndex + 1);

                m_deltaGap = secondCoord.X - firstCoord.X;

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                m_addingDeltaCursor = false;
                m_deltaCursorShowed = true;

                // The stored delta coordinates are rebuilt from scratch, so they always hold
                // exactly the D1 and D2 points from this placement.
                m_deltaCursorsCoord.Clear();
                m_deltaCursorsCoord.Add(firstCoord);
                m_deltaCursorsCoord.Add(secondCoord);

                ShowDeltaValues();
                ultraExpandableGroupBox_DeltaCursors.Expanded = true;
            }

            if (m_addingPeriodicCursor)
            {
                int periodicTempIndex = 0;

                Point p = pesgo1.PeUserInterface.Cursor.LastMouseMove;

                PointF firstCoord = GetNearestPoint(p.X, p.Y, ref periodicTempIndex);
                // The gap is set by the click and a point 150 px to its right. For example, first
                // X 2.0 and second X 3.5 give a gap of 1.5, so P1 to P6 go at 2.0, 3.5, 5.0, 6.5,
                // 8.0 and 9.5.
                PointF secondCoord = GetNearestPoint(p.X + 150, p.Y, ref periodicTempIndex);
                int deltaOneIndex = -1;

                bool isNewLineCursor = false;

                m_periodicGap = secondCoord.X - firstCoord.X;
                // The six periodic lines use consecutive slots starting at `m_periodicOneIndex`,
                // which the drag code relies on when reaching the second line as index + 1.
                if (m_periodicOneIndex < 0)
                {
                    deltaOneIndex = m_vertLinesCounter;
                    m_periodicOneIndex = deltaOneIndex;
                    isNewLineCursor = true;
                }
                else
                {
                    deltaOneIndex = m_periodicOneIndex;
                }

                DrawVertLine("P1", firstCoord.X, deltaOneIndex);

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                DrawVertLine("P2", firstCoord.X + m_periodicGap, deltaOneIndex + 1);

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                DrawVertLine("P3", firstCoord.X + m_periodicGap * 2, deltaOneIndex + 2);

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                DrawVertLine("P4", firstCoord.X + m_periodicGap * 3, deltaOneIndex + 3);

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                DrawVertLine("P5", firstCoord.X + m_periodicGap * 4, deltaOneIndex + 4);

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                DrawVertLine("P6", firstCoord.X + m_periodicGap * 5, deltaOneIndex + 5);

                if (isNewLineCursor)
                {
                    m_vertLinesCounter++;
                }

                m_addingPeriodicCursor = false;
                m_periodicCursorShowed = true;

                // The six coordinates are read back from the line annotation X array at the
                // group's slots, with Y from `GetYValue`, and then shown in the periodic readouts.
                m_periodicCursorsCoord.Clear();
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex],
                    GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1],
                    GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2],
                    GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3],
                    GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4],
                    GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4])));
                m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5],
                    GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5])));

                ShowPeriodicValues();
                ultraExpandableGroupBox_PeriodicCursors.Expanded = true;
            }
        }

        /// <summary>
        /// Queues double buffering on `m_lifeTileViewForm` to be turned off for the duration of the
        /// press; `pesgo1_MouseUp` queues it back on.
        /// </summary>
        void pesgo1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BeginInvoke(new MethodInvoker(m_lifeTileViewForm.TurnOffFormLevelDoubleBuffering));
            BeginInvoke(new MethodInvoker(m_lifeTileViewForm.Refresh));
        }

        /// <summary>
        /// Arms periodic cursor placement for the next chart click; it does nothing once the group
        /// is shown.
        /// </summary>
        void btn_addPeriodicCursor_Click(object sender, System.EventArgs e)
        {
            if (!m_periodicCursorShowed)
            {
                m_addingPeriodicCursor = true;
            }
        }

        void FrequencyDomainPanel_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// When collapsed, the panel shrinks to the group box's own height; when expanded, it goes
        /// back to the stored `m_panelMarkersHeigth`.
        /// </summary>
        void ultraExpandableGroupBox_markers_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (!ultraExpandableGroupBox_markers.Expanded)
            {              
                panel_markers.Height = ultraExpandableGroupBox_markers.Height;
            }
            else
            {
                panel_markers.Height = m_panelMarkersHeigth;
            }
        }

        private void textBox_periodicCursor1_value_Enter(object sender, EventArgs e)
        {
            if (textBox_periodicCursor1_valueX.Text != string.Empty)
            {
                m_cursorTextBoxValue = Convert.ToDouble(textBox_periodicCursor1_valueX.Text);
            }
        }

        private void textBox_periodicCursor1_value_Leave(object sender, EventArgs e)
        {
            // The entered text is applied to P1 and replaced by the string that
            // `SetPeriodicCursor1PositionX` returns.
            if (textBox_periodicCursor1_valueX.Text != string.Empty)
            {
                textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
            }
        }

        /// <summary>
        /// Same as the periodic box: the starting value of marker 1's box is kept in the shared
        /// `m_cursorTextBoxValue`.
        /// </summary>
        private void textBox_marker1_value_Enter(object sender, EventArgs e)
        {
            if (textBox_marker1_valueX.Text != string.Empty)
            {
                m_cursorTextBoxValue = Convert.ToDouble(textBox_marker1_valueX.Text);
            }
        }

        private void textBox_marker2_value_Enter(object sender, EventArgs e)
        {
            if (textBox_marker2_valueX.Text != string.Empty)
            {
                m_cursorTextBoxValue = Convert.ToDouble(textBox_marker2_valueX.Text);
            }
        }

        private void textBox_marker3_value_Enter(object sender, EventArgs e)
        {
            if (textBox_marker3_valueX.Text != string.Empty)
            {
                m_cursorTextBoxValue = Convert.ToDouble(textBox_marker3_valueX.Text);
            }
        }

        /// <summary>
        /// On leaving, the typed X is applied to M1 through `SetMarkerPositionX`, and the box shows
        /// the string it returns; empty text is ignored.
        /// </summary>
        private void textBox_marker1_value_Leave(object sender, EventArgs e)
        {
            if (textBox_marker1_valueX.Text != string.Empty)
            {
                textBox_marker1_valueX.Text = SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
            }
        }

        /// <summary>
        /// Same as marker 1, for the line labelled "M2".
        /// </summary>
        private void textBox_marker2_value_Leave(object sender, EventArgs e)
        {
            if (textBox_marker2_valueX.Text != string.Empty)
            {
                textBox_marker2_valueX.Text = SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
            }
        }
    }
}
