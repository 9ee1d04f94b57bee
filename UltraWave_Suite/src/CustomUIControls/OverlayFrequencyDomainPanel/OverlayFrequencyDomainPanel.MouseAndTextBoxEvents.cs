/*
 * Handles mouse and text-box input on the chart pesgo1. Clicks place markers, text annotations, a
 * delta cursor pair or six periodic cursors in consecutive vertical-line annotation slots. Hotspot
 * events start drags that MouseMove follows live and MouseUp snaps to a nearby chart cell. The
 * shared fields vertLineDragging, annotationDragging and nDragIndexA are set by the hotspot
 * handlers, read on every MouseMove and cleared on MouseUp. A vertical line's kind is told by its
 * text containing "|HP", "|HM" or "|HD", plus an integer read after the third character. Text
 * boxes save their value on focus entry, apply a typed position on Leave or the Enter key, and
 * restore the saved value on Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
  public partial class OverlayFrequencyDomainPanel : UserControl
  {
    /// <summary>
    /// Ends a drag. A dragged vertical line is snapped to the nearer of two neighbouring chart
    /// cells, the dependent periodic, marker or delta state is updated, and the chart is redrawn.
    /// </summary>
    private void pesgo1_MouseUp(object sender, MouseEventArgs e)
    {
      // Queued with BeginInvoke, so they run in this order after the handler returns; they undo
      // the TurnOff queued in pesgo1_MouseDown.
      this.BeginInvoke(new MethodInvoker(m_lifeTileViewForm.TurnOnFormLevelDoubleBuffering));
      this.BeginInvoke(new MethodInvoker(m_lifeTileViewForm.Refresh));

      if (vertLineDragging == true)
      {
        float Xleft = 0;
        float Xright = 0;
        float Y = 0;
        int n;
        // Periodic lines: the second line, at m_periodicOneIndex + 1, is snapped whichever
        // periodic line was dragged.
        if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HP") == true)
        {
          // Dividing X by pointsec and truncating gives cell n, and cells n and n + 1 are read as
          // left and right candidates. With pointsec 0.5 and X 10.3, n is 20; if those cells held
          // 10.0 and 10.5, the distances 0.3 and 0.2 pick 10.5. A tie goes right because the test
          // is strict.
          n = (int)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] / pointsec);
          Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n, ref Xleft);
          Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n + 1, ref Xright);

          if (pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - Xleft < Xright - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])
            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = Xleft;
          else
            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = Xright;

          // A coefficient of 1 is treated as a drag of the first line, as in MouseMove. That line
          // is then snapped the same way and the gap recomputed from the two snapped lines.
          m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));

          if (m_periodicGapCoef == 1)
          {
            n = (int)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] / pointsec);
            Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n, ref Xleft);
            Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n + 1, ref Xright);

            if (pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] - Xleft < Xright - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])
              pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = Xleft;
            else
              pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = Xright;

            m_periodicGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
            MovePeriodicCursors();
          }
          else
          {
            // Here the coefficient is read from the second periodic line's text, not the dragged
            // one's.
            m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[m_periodicOneIndex + 1].Substring(3));

            if ((m_periodicGapCoef > 1) && (pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] > pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]))
            {
              m_periodicGapCoef--;
              m_periodicGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]) / m_periodicGapCoef;
              MovePeriodicCursors();
            }
          }
        }
        else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HM") == true)
        {
          // Marker lines: the dragged line itself is snapped. P takes the chosen cell's X and the
          // Y read through PEvgetcellW with 2140 from the same cell.
          PointF P = new PointF();

          n = (int)(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] / pointsec);
          Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n, ref Xleft);
          Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n + 1, ref Xright);

          if (pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] - Xleft < Xright - pesgo1.PeAnnotation.Line.XAxis[nDragIndexA])
          {
            pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = Xleft;
            P.X = Xleft;
            Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2140, n, ref Y);
            P.Y = Y;
          }
          else
          {
            pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = Xright;
            P.X = Xright;
            Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2140, n + 1, ref Y);
            P.Y = Y;
          }

          // Reads the single character at index 3 as the label number, which indexes
          // m_markersCoord from 1.
          int lLabelID = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3, 1));
          // The marker's own entry is updated. A marker placed on the data cross has no entry yet.
          if (lLabelID <= m_markersCoord.Count)
            m_markersCoord[lLabelID - 1] = P;
          else
            m_markersCoord.Add(P);
          // Only labels 1 to 3 have boxes; other numbers update m_markersCoord without any
          // display. Y is recomputed by GetYValue from the snapped X, and both are shown with up
          // to three decimals.
          if (lLabelID == 1)
          {
            textBox_marker1_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
            label_marker1_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.###");
          }
          else if (lLabelID == 2)
          {
            textBox_marker2_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
            label_marker2_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.###");
          }
          else if (lLabelID == 3)
          {
            textBox_marker3_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
            label_marker3_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.###");
          }
        }
        else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HD") == true)
        {
          // Delta lines: D2, at m_deltaOneIndex + 1, is snapped first, and m_D2PointNb records the
          // chosen cell index.
          n = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] / pointsec);
          Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n, ref Xleft);
          Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n + 1, ref Xright);

          if (pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - Xleft < Xright - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1])
          {
            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = Xleft;
            m_D2PointNb = n;
          }
          else
          {
            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = Xright;
            m_D2PointNb = n + 1;
          }

          // A coefficient above 1 rescales the gap only when the dragged line lies right of D1.
          // Otherwise D1 is also snapped, m_D1PointNb is updated, and the gap is the snapped
          // distance divided by the coefficient, which for 1 is simply D2 - D1.
          m_deltaGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));

          if (m_deltaGapCoef > 1)
          {
            if (pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] > pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])
            {
              m_deltaGapCoef--;
              m_deltaGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;
              MoveDeltaCursors();
            }
          }
          else
          {
            n = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] / pointsec);
            Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n, ref Xleft);
            Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, n + 1, ref Xright);

            if (pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] - Xleft < Xright - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])
            {
              pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = Xleft;
              m_D1PointNb = n;
            }
            else
            {
              pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = Xright;
              m_D1PointNb = n + 1;
            }

            m_deltaGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;
            MoveDeltaCursors();
          }
        }

        // A full reinitialize precedes the repaint. Clearing the flag afterwards stops later mouse
        // moves from changing lines.
        pesgo1.PeFunction.ReinitializeResetImage();
        pesgo1.Refresh();
        vertLineDragging = false;
      }

      // MouseMove has already placed the annotation, so ending its drag only clears the flag.
      if (annotationDragging == true)
      {
        annotationDragging = false;
      }
    }

    /// <summary>
    /// Writes the cursor's subset, point index and that point's X and Y data into this control's
    /// Text.
    /// </summary>
    private void pesgo1_PeCursorMoved(object sender, EventArgs e)
    {
      this.Text = "Subset " + Convert.ToString(pesgo1.PeUserInterface.Cursor.Subset) +
        " Point # " + Convert.ToString(pesgo1.PeUserInterface.Cursor.Point) +
        " XData = " + Convert.ToString(pesgo1.PeData.X[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point]) +
        " YData = " + Convert.ToString(pesgo1.PeData.Y[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point]);
    }

    /// <summary>
    /// Starts a vertical-line drag; MouseMove and MouseUp find the line through nDragIndexA.
    /// </summary>
    private void pesgo1_PeVertLineAnnotHotSpot(object sender, Gigasoft.ProEssentials.EventArg.GraphAnnotHotSpotEventArgs e)
    {
      vertLineDragging = true;
      nDragIndexA = e.AnnotationIndex;
    }

    /// <summary>
    /// Only arms the mode, and only while no delta cursor is shown; the lines are placed by the
    /// next pesgo1_MouseClick.
    /// </summary>
    private void btn_addDeltaCursor_Click(object sender, EventArgs e)
    {
      if (m_deltaCursorShowed == false)
        m_addingDeltaCursor = true;
    }

    /// <summary>
    /// Opens the comment dialog modally. Only when a comment was added is its text kept in
    /// m_markerTxt and the next click armed to place it.
    /// </summary>
    private void btn_addAnnotation_Click(object sender, EventArgs e)
    {
      FFT.frmMarkerComments frmCommentaires = new FFT.frmMarkerComments();
      frmCommentaires.ShowDialog();
      if (frmCommentaires.CommentAdded == true)
      {
        m_markerTxt = frmCommentaires.Comment;
        m_addingAnnotation = true;
      }
    }

    /// <summary>
    /// Graph annotations whose text starts with '#' cannot be dragged. Any other starts an
    /// annotation drag, sharing nDragIndexA with line drags.
    /// </summary>
    private void pesgo1_PeGraphAnnotHotSpot(object sender, Gigasoft.ProEssentials.EventArg.GraphAnnotHotSpotEventArgs e)
    {
      if (pesgo1.PeAnnotation.Graph.Text[e.AnnotationIndex].StartsWith("#"))
        return;

      annotationDragging = true;
      nDragIndexA = e.AnnotationIndex;
    }

    /// <summary>
    /// Follows a drag live: the last mouse position is converted to graph coordinates, clamped, and
    /// applied to the dragged line or annotation without snapping, which waits for MouseUp.
    /// </summary>
    private void pesgo1_MouseMove(object sender, MouseEventArgs e)
    {
      int hWnd = 0;
      int X = pesgo1.PeUserInterface.Cursor.LastMouseMove.X;
      int Y = pesgo1.PeUserInterface.Cursor.LastMouseMove.Y;
      int PixelX = X;
      int PixelY = Y;
      double DatumX = 0;
      double DatumY = 0;

      pesgo1.PeFunction.ConvPixelToGraph(ref hWnd, ref PixelX, ref PixelY, ref DatumX, ref DatumY, false, false, false);

      // Clamping to the manual axis range keeps items inside the plot; with ManualMaxX 500, a
      // mouse at 520 gives 500.
      if (DatumX <= pesgo1.PeGrid.Configure.ManualMinX)
        DatumX = pesgo1.PeGrid.Configure.ManualMinX;
      else if (DatumX >= pesgo1.PeGrid.Configure.ManualMaxX)
        DatumX = pesgo1.PeGrid.Configure.ManualMaxX;

      if (DatumY <= pesgo1.PeGrid.Configure.ManualMinY)
        DatumY = pesgo1.PeGrid.Configure.ManualMinY;
      else if (DatumY >= pesgo1.PeGrid.Configure.ManualMaxY)
        DatumY = pesgo1.PeGrid.Configure.ManualMaxY;

      if (vertLineDragging == true)
      {
        if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HP") == true)
        {
          // A coefficient k above 1 spreads DatumX minus the first line's X over k - 1 gaps. With
          // the first line at 10, k 3 and DatumX 40, the gap is 30 / 2 = 15. Moves at or left of
          // the first line change nothing, while k 1 moves the first line itself.
          m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));

          if (m_periodicGapCoef > 1)
          {
            if (DatumX > pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])
            {
              m_periodicGapCoef--;
              m_periodicGap = (float)(DatumX - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]) / m_periodicGapCoef;
              MovePeriodicCursors();
            }
          }
          else if (m_periodicGapCoef == 1)
          {
            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = DatumX;
            MovePeriodicCursors();
          }
        }
        else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HD") == true)
        {
          // Same rule for the delta pair: a line with coefficient above 1, dragged right of D1,
          // sets the gap, and coefficient 1 moves D1 to DatumX.
          m_deltaGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));

          if (m_deltaGapCoef > 1)
          {
            if (DatumX > pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])
            {
              m_deltaGapCoef--;
              m_deltaGap = (float)(DatumX - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;
              MoveDeltaCursors();
            }
          }
          else if (m_deltaGapCoef == 1)
          {
            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = DatumX;
            MoveDeltaCursors();
          }
        }
        else
        {
          // Any other line follows the mouse. Lines with empty text skip the label lookup, which
          // reads the digit at index 3.
          pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = (float)DatumX;

          if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA] != string.Empty)
          {
            int lLabelID = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3, 1));
            if (lLabelID == 1)
            {
              textBox_marker1_valueX.Text = DatumX.ToString("0.###");
              label_marker1_valueY.Text = GetYValue(DatumX).ToString("0.###");
            }
            else if (lLabelID == 2)
            {
              textBox_marker2_valueX.Text = DatumX.ToString("0.###");
              label_marker2_valueY.Text = GetYValue(DatumX).ToString("0.###");
            }
            else if (lLabelID == 3)
            {
              textBox_marker3_valueX.Text = DatumX.ToString("0.###");
              label_marker3_valueY.Text = GetYValue(DatumX).ToString("0.###");
            }
          }
        }

        // Uses ResetImage during the drag; MouseUp does the full reinitialize.
        pesgo1.PeFunction.ResetImage(0, 0);
        pesgo1.Refresh();
      }

      // Graph annotations take both clamped coordinates.
      if (annotationDragging == true)
      {
        pesgo1.PeAnnotation.Graph.X[nDragIndexA] = (float)DatumX;
        pesgo1.PeAnnotation.Graph.Y[nDragIndexA] = (float)DatumY;
        pesgo1.PeFunction.ResetImage(0, 0);
        pesgo1.Refresh();
      }
    }

    /// <summary>
    /// Both branches set MarkDataPoints to the check state, then reinitialize and redraw.
    /// </summary>
    private void checkBox_showDataPoints_CheckedChanged(object sender, EventArgs e)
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
    /// Consumes each armed add mode in turn. Each places lines at the next free slot
    /// m_vertLinesCounter and advances it; all line kinds share this counter, which is why delta
    /// and periodic lines are found as offsets from one saved index. The click is first resolved to
    /// the nearest data point V, whose index goes to lPointNb.
    /// </summary>
    private void pesgo1_MouseClick(object sender, MouseEventArgs e)
    {
      Point P = pesgo1.PeUserInterface.Cursor.LastMouseMove;
      int lPointNb = -1;
      PointF V = GetNearestPoint(P.X, P.Y, ref lPointNb);

      if (m_addingMarker == true)
      {
        // vertLinesIndex maps key "M" plus the new marker count to the line's slot, and the
        // coordinate is appended so m_markersCoord stays in marker order.
        DrawVertLine(m_markerTxt, V.X, m_vertLinesCounter);
        m_addingMarker = false;
        m_markerCounter++;
        vertLinesIndex.Add("M" + (m_markerCounter).ToString(), m_vertLinesCounter);
        m_markersCoord.Add(V);
        ShowMarkerValue(m_markerCounter);

        m_vertLinesCounter++;
      }

      if (m_addingAnnotation == true)
      {
        // Annotations are placed at the raw pixel position P, not at V, but still take a slot.
        DrawAnnotation(m_markerTxt, P.X, P.Y, m_vertLinesCounter);
        m_addingAnnotation = false;
        m_vertLinesCounter++;
      }

      if (m_addingDeltaCursor == true)
      {
        // D1 goes at the clicked data point and D2 at the point nearest to 150 pixels right of the
        // click. They occupy slots m_deltaOneIndex and m_deltaOneIndex + 1, which the drag code
        // relies on.
        m_D1PointNb = lPointNb;
        m_D2PointNb = -1;
        PointF V2 = GetNearestPoint(P.X + 150, P.Y, ref m_D2PointNb);

        DrawVertLine("D1\n\n", V.X, m_vertLinesCounter);
        m_deltaOneIndex = m_vertLinesCounter;
        m_vertLinesCounter++;
        DrawVertLine("D2\n\n", V2.X, m_vertLinesCounter);
        // The gap is in X units, and m_deltaCursorsCoord is rebuilt with exactly D1 then D2.
        m_deltaGap = V2.X - V.X;
        m_vertLinesCounter++;
        m_addingDeltaCursor = false;
        m_deltaCursorsCoord.Clear();
        m_deltaCursorsCoord.Add(V);
        m_deltaCursorsCoord.Add(V2);
        ShowDeltaValues();
      }

      if (m_addingPeriodicCursor == true)
      {
        // The gap comes from the point nearest to 150 pixels right of the click. P1 to P6 are
        // drawn at V.X plus 0 to 5 gaps in consecutive slots from m_periodicOneIndex; with V.X 100
        // and that point at 112, they sit at 100, 112, 124, 136, 148 and 160.
        int H1PointNb = -1;
        PointF H1 = GetNearestPoint(P.X + 150, P.Y, ref H1PointNb);
        m_periodicGap = H1.X - V.X;

        DrawVertLine("P1\n\n", V.X, m_vertLinesCounter);
        m_periodicOneIndex = m_vertLinesCounter;
        m_vertLinesCounter++;

        DrawVertLine("P2\n\n", V.X + m_periodicGap, m_vertLinesCounter);
        m_vertLinesCounter++;

        DrawVertLine("P3\n\n", V.X + (m_periodicGap * 2), m_vertLinesCounter);
        m_vertLinesCounter++;

        DrawVertLine("P4\n\n", V.X + (m_periodicGap * 3), m_vertLinesCounter);
        m_vertLinesCounter++;

        DrawVertLine("P5\n\n", V.X + (m_periodicGap * 4), m_vertLinesCounter);
        m_vertLinesCounter++;

        DrawVertLine("P6\n\n", V.X + (m_periodicGap * 5), m_vertLinesCounter);
        m_vertLinesCounter++;

        m_addingPeriodicCursor = false;
        m_periodicCursorsCoord.Clear();
        // Coordinates are read back from the annotation array in slot order, each with Y from
        // GetYValue.
        m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])));
        m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])));
        m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2])));
        m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3])));
        m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4])));
        m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5])));
        ShowPeriodicValues();
      }
    }

    /// <summary>
    /// Turns form-level double buffering off while the mouse is down; pesgo1_MouseUp turns it back
    /// on. Both calls run after this handler.
    /// </summary>
    private void pesgo1_MouseDown(object sender, MouseEventArgs e)
    {
      this.BeginInvoke(new MethodInvoker(m_lifeTileViewForm.TurnOffFormLevelDoubleBuffering));
      this.BeginInvoke(new MethodInvoker(m_lifeTileViewForm.Refresh));
    }

    /// <summary>
    /// Arms periodic placement for the next click, only while no periodic cursor is shown.
    /// </summary>
    private void btn_addPeriodicCursor_Click(object sender, EventArgs e)
    {
      if (m_periodicCursorShowed == false)
        m_addingPeriodicCursor = true;
    }

    private void OverlayFrequencyDomainPanel_Resize(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Collapsing saves the panel height and shrinks the panel to the group box's own height;
    /// expanding restores the saved height.
    /// </summary>
    private void ultraExpandableGroupBox_markers_ExpandedStateChanged(object sender, EventArgs e)
    {
      if (ultraExpandableGroupBox_markers.Expanded == false)
      {
        m_panelMarkersHeigth = panel_markers.Height;
        panel_markers.Height = ((Control)ultraExpandableGroupBox_markers).Height; ;
      }
      else
        panel_markers.Height = m_panelMarkersHeigth;
    }

    /// <summary>
    /// Saves the value on focus entry for Escape. m_cursorTextBoxValue is shared by all these boxes
    /// and holds the one entered last.
    /// </summary>
    private void textBox_periodicCursor1_value_Enter(object sender, EventArgs e)
    {
      if (textBox_periodicCursor1_valueX.Text != string.Empty)
        m_cursorTextBoxValue = Convert.ToDouble(textBox_periodicCursor1_valueX.Text);
    }

    /// <summary>
    /// Applies the typed X to P1 and shows the text SetPeriodicCursor1PositionX returns; empty text
    /// is ignored.
    /// </summary>
    private void textBox_periodicCursor1_value_Leave(object sender, EventArgs e)
    {
      if (textBox_periodicCursor1_valueX.Text != string.Empty)
      {
        textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
      }
    }

    /// <summary>
    /// Same save-on-entry for the marker boxes.
    /// </summary>
    private void textBox_marker1_value_Enter(object sender, EventArgs e)
    {
      if (textBox_marker1_valueX.Text != string.Empty)
        m_cursorTextBoxValue = Convert.ToDouble(textBox_marker1_valueX.Text);
    }

    private void textBox_marker2_value_Enter(object sender, EventArgs e)
    {
      if (textBox_marker2_valueX.Text != string.Empty)
        m_cursorTextBoxValue = Convert.ToDouble(textBox_marker2_valueX.Text);
    }

    private void textBox_marker3_value_Enter(object sender, EventArgs e)
    {
      if (textBox_marker3_valueX.Text != string.Empty)
        m_cursorTextBoxValue = Convert.ToDouble(textBox_marker3_valueX.Text);
    }

    /// <summary>
    /// Moves marker M1 to the typed X and shows the returned position text; M2 and M3 follow the
    /// same pattern.
    /// </summary>
    private void textBox_marker1_value_Leave(object sender, EventArgs e)
    {
      if (textBox_marker1_valueX.Text != string.Empty)
      {
        textBox_marker1_valueX.Text = SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
      }
    }

    private void textBox_marker2_value_Leave(object sender, EventArgs e)
    {
      if (textBox_marker2_valueX.Text != string.Empty)
      {
        textBox_marker2_valueX.Text = SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
      }
    }

    private void textBox_marker3_value_Leave(object sender, EventArgs e)
    {
      if (textBox_marker3_valueX.Text != string.Empty)
      {
        textBox_marker3_valueX.Text = SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
      }
    }

    /// <summary>
    /// The Enter key applies the value as leaving the box does. Escape restores the saved value
    /// with up to three decimals, without moving the cursor.
    /// </summary>
    private void textBox_periodicCursor1_value_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        if (textBox_periodicCursor1_valueX.Text != string.Empty)
          textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
      }
      else if (e.KeyCode == Keys.Escape)
      {
        textBox_periodicCursor1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
      }
    }

    /// <summary>
    /// Same Enter and Escape handling for M1; the M2 and M3 handlers differ only in box and name.
    /// </summary>
    private void textBox_marker1_value_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        if (textBox_marker1_valueX.Text != string.Empty)
          textBox_marker1_valueX.Text = SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
      }
      else if (e.KeyCode == Keys.Escape)
      {
        textBox_marker1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
      }
    }

    private void textBox_marker2_value_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        if (textBox_marker2_valueX.Text != string.Empty)
          textBox_marker2_valueX.Text = SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
      }
      else if (e.KeyCode == Keys.Escape)
      {
        textBox_marker2_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
      }
    }

    private void textBox_marker3_value_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        if (textBox_marker3_valueX.Text != string.Empty)
          textBox_marker3_valueX.Text = SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
      }
      else if (e.KeyCode == Keys.Escape)
      {
        textBox_marker3_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
      }
    }

    /// <summary>
    /// D1 box: the Enter key applies the position through SetDeltaCursorPositionX, and Escape
    /// restores the saved value.
    /// </summary>
    private void textBox_delta1_value_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        if (textBox_delta1_valueX.Text != string.Empty)
          textBox_delta1_valueX.Text = SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
      }
      else if (e.KeyCode == Keys.Escape)
      {
        textBox_delta1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
      }
    }

    private void textBox_delta1_value_Enter(object sender, EventArgs e)
    {
      if (textBox_delta1_valueX.Text != string.Empty)
        m_cursorTextBoxValue = Convert.ToDouble(textBox_delta1_valueX.Text);
    }

    private void textBox_delta1_value_Leave(object sender, EventArgs e)
    {
      if (textBox_delta1_valueX.Text != string.Empty)
      {
        textBox_delta1_valueX.Text = SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
      }
    }

    /// <summary>
    /// TryParse keeps the earlier saved value when the text is not a number.
    /// </summary>
    private void textBox_deltaCursor_deltaF_value_Enter(object sender, EventArgs e)
    {
      double lTyped;
      if (double.TryParse(textBox_deltaCursor_deltaF_value.Text, out lTyped))
        m_cursorTextBoxValue = lTyped;
    }

    /// <summary>
    /// The typed value is a gap: D2 is requested at D1's X plus it. With D1 at 100 and 25 typed, D2
    /// is requested at 125; non-numeric text is ignored.
    /// </summary>
    private void textBox_deltaCursor_deltaF_value_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        if (textBox_deltaCursor_deltaF_value.Text != string.Empty)
        {
          double lD1 = m_cursorTextBoxValue;
          double lDeltaF;
          if (!double.TryParse(textBox_deltaCursor_deltaF_value.Text, out lDeltaF))
            return;
          double lD2 = pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] + lDeltaF;
          SetDeltaCursorPositionX("D2", lD2.ToString());
          // Puts back the value saved on entry after the call, so a later Escape restores it.
          m_cursorTextBoxValue = lD1;
        }
      }
      else if (e.KeyCode == Keys.Escape)
      {
        textBox_deltaCursor_deltaF_value.Text = m_cursorTextBoxValue.ToString("0.###");
      }
    }

    /// <summary>
    /// Only non-empty, numeric text moves D2.
    /// </summary>
    private void textBox_deltaCursor_deltaF_value_Leave(object sender, EventArgs e)
    {
      double lDeltaF;
      if (textBox_deltaCursor_deltaF_value.Text != string.Empty && double.TryParse(textBox_deltaCursor_deltaF_value.Text, out lDeltaF))
      {
        double lD2 = pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] + lDeltaF;
        // Unlike Enter, leaving the box also writes the snapped gap back into it.
        textBox_deltaCursor_deltaF_value.Text = Math.Abs(Convert.ToDouble(SetDeltaCursorPositionX("D2", lD2.ToString())) - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]).ToString("0.###");
      }
    }

    /// <summary>
    /// Saves the periodic gap box value for Escape, keeping the old value when the text is not a
    /// number.
    /// </summary>
    private void textBox_periodicCursor_deltaF_value_Enter(object sender, EventArgs e)
    {
      double lTyped;
      if (double.TryParse(textBox_periodicCursor_deltaF_value.Text, out lTyped))
        m_cursorTextBoxValue = lTyped;
    }
  }
}
