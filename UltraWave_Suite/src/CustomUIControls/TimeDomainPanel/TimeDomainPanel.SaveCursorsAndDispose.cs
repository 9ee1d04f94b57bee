/*
 * Handles the cursor toolbar actions of the time-domain chart: it removes all marker, delta and
 * periodic cursors after a yes/no prompt, saves the two markers and the delta pair against the
 * wave file's category and measurement IDs, and redraws cursors already loaded into the
 * m_GraphCursor fields. Cursor state lives in three places that must stay in step: the annotation
 * line slots of pesgo1 (addressed by m_marker1Index, m_deltaOneIndex and similar), the coordinate
 * lists, and the vertLinesIndex name-to-slot map. Before saving, a modified time signal must be
 * written back along with its measurement values, or the save is cancelled. The file also styles
 * the chart, resizes the panel for full display, stops worker threads by signalling and waiting,
 * and closes wave output on dispose.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.FFT;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Properties;
using UltraWave_Suite.Sensor;

#endregion

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
  #region TimeDomainPanel

  /// <summary>
  ///   Represents a <c>TimeDomainPanel</c> object
  /// </summary>
  public partial class TimeDomainPanel : UserControl
  {
    #region METHODES

    #region private methods

    /// <summary>
    /// Context-menu handler that prompts only when at least one kind of cursor is shown, so with an
    /// empty chart the click does nothing; it behaves the same as
    /// toolStripSplitButton1_ButtonClick.
    /// </summary>
    private void removeAllCursorsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        if (m_markerOneShowed || m_markerTwoShowed || m_deltaCursorShowed || m_periodicCursorShowed)
        {
          if (MessageBox.Show(
                _ResManager.GetString("String18", BLShared.CurrentUICulture),
                _ResManager.GetString("String19", BLShared.CurrentUICulture),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            RemoveAllCursors();
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are shown to the user and logged instead of being rethrown, so an exception does
        // not leave the handler.
        MessageBox.Show(ex.Message, _ResManager.GetString("String2", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        Log.Instance.LogMsg(ex.Message, Log.Level.Error);
      }
    }

    /// <summary>
    /// RemovePeriodicCursors checks its own shown flag, so this call does nothing for periodic
    /// cursors when none are on the chart.
    /// </summary>
    private void RemoveAllCursors()
    {
      RemoveMarker1();
      RemoveMarker2();
      RemoveDeltaCursors();
      RemovePeriodicCursors();
    }

    /// <summary>
    /// Periodic cursors occupy six consecutive annotation slots, starting at m_periodicOneIndex,
    /// plus six entries in m_periodicCursorsCoord; all six are cleared together.
    /// </summary>
    private void RemovePeriodicCursors()
    {
      if (m_periodicCursorShowed)
      {
        var bl = new DomainGraphBusinessLogic();

        // Each slot gets its X set to -999 instead of being deleted, so the slot indices stay
        // allocated and m_periodicOneIndex still points at them.
        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = -999;
        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = -999;
        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2] = -999;
        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3] = -999;
        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4] = -999;
        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5] = -999;
        pesgo1.PeFunction.ReinitializeResetImage();
        pesgo1.Refresh();

        m_periodicCursorShowed = false;
        // Entries are removed from the highest index down; removing index 0 first would shift the
        // rest, and a later RemoveAt(5) would fail once fewer than six entries remained.
        m_periodicCursorsCoord.RemoveAt(5);
        m_periodicCursorsCoord.RemoveAt(4);
        m_periodicCursorsCoord.RemoveAt(3);
        m_periodicCursorsCoord.RemoveAt(2);
        m_periodicCursorsCoord.RemoveAt(1);
        m_periodicCursorsCoord.RemoveAt(0);

        vertLinesIndex.Remove("P6");
        vertLinesIndex.Remove("P5");
        vertLinesIndex.Remove("P4");
        vertLinesIndex.Remove("P3");
        vertLinesIndex.Remove("P2");
        vertLinesIndex.Remove("P1");

        // Hides every child of the periodic readout panel and collapses its group box, so the
        // values disappear along with the lines.
        foreach (Control control in ultraExpandableGroupBoxPanel3.Controls)
        {
          control.Visible = false;
        }
        ultraExpandableGroupBox_PeriodicCursors.Expanded = false;
      }
    }

    /// <summary>
    /// Same confirm-then-remove logic as the context-menu handler, attached to the split button's
    /// main click.
    /// </summary>
    private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
    {
      try
      {
        if (m_markerOneShowed || m_markerTwoShowed || m_deltaCursorShowed || m_periodicCursorShowed)
        {
          if (MessageBox.Show(
                _ResManager.GetString("String18", BLShared.CurrentUICulture),
                _ResManager.GetString("String19", BLShared.CurrentUICulture),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            RemoveAllCursors();
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
        Log.Instance.LogMsg(ex.Message, Log.Level.Error);
      }
    }

    /// <summary>
    /// SaveCursors catches its own errors, so this outer catch only sees exceptions that escape it.
    /// </summary>
    private void tsSaveCursors_Click(object sender, EventArgs e)
    {
      try
      {
        SaveCursors();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
        Log.Instance.LogMsg(ex.Message, Log.Level.Error);
      }
    }

    /// <summary>
    ///   Saves the cursors
    /// </summary>
    private void SaveCursors()
    {
      try
      {
        // Without a loaded wave file there is no category or measurement ID to save against, so
        // nothing happens.
        if (m_WaveFile == null)
        {
          return;
        }

        // A modified signal has to be written first. Answering No cancels the whole save, so
        // cursors are only stored once the signal is saved or when it is unmodified.
        if (m_unsavedModifiedTimeSignal == true)
        {
          if (
            MessageBox.Show(
              _ResManager.GetString("String20", BLShared.CurrentUICulture),
              _ResManager.GetString("String21", BLShared.CurrentUICulture),
              MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            SaveModifiedTimesignal();
          }
          else
          {
            return;
          }
        }

        // Marker save
        var bl = new DomainGraphBusinessLogic();
        // Only markers that are shown get a SaveGraphCursor call; a hidden marker is left
        // untouched by this method.
        if (m_markerOneShowed)
        {
          var x = pesgo1.PeAnnotation.Line.XAxis[m_marker1Index];
          var cursorText = pesgo1.PeAnnotation.Line.XAxisText[m_marker1Index];
          // The annotation text is "M1\n" followed by the comment, as built in ShowSavedCursors,
          // and the three-character prefix is cut off. For example, "M1\nPeak" gives "Peak". If
          // the prefix is missing, IndexOf returns -1 and Substring(2) drops only the first two
          // characters.
          cursorText = cursorText.Substring(cursorText.IndexOf("M1\n") + 3);

          bl.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One,
                             Convert.ToInt32(m_WaveFile.CategoryID),
                             Convert.ToInt32(m_WaveFile.MeasurementID),
                             x, cursorText.Trim());
        }

        if (m_markerTwoShowed)
        {
          var x = pesgo1.PeAnnotation.Line.XAxis[m_marker2Index];
          var cursorText = pesgo1.PeAnnotation.Line.XAxisText[m_marker2Index];
          // Same prefix stripping for "M2\n"; the X value comes from the marker's own annotation
          // slot, not from m_markersCoord.
          cursorText = cursorText.Substring(cursorText.IndexOf("M2\n") + 3);

          bl.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two,
                             Convert.ToInt32(m_WaveFile.CategoryID),
                             Convert.ToInt32(m_WaveFile.MeasurementID),
                             x, cursorText.Trim());
        }

        // Delta Save
        if (m_deltaCursorShowed)
        {
          // The delta pair is stored as two rows with empty comments, taken from entries 0 and 1
          // of m_deltaCursorsCoord, which ShowSavedCursors fills in D1, D2 order.
          bl.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One,
                       Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID), m_deltaCursorsCoord[0].X, "");

          bl.SaveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two,
                       Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID), m_deltaCursorsCoord[1].X, "");
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, _ResManager.GetString("String2", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
        Log.Instance.LogMsg(ex.Message, Log.Level.Error);
      }
    }

    /// <summary>
    /// Rebuilds the on-chart cursors from the m_GraphCursorMarker1/2 and m_GraphCursorDelta1/2
    /// records, so those must be loaded before this runs. A cursor reuses its annotation slot when
    /// its index is already set (0 or more). Otherwise it takes m_vertLinesCounter as its slot, and
    /// the counter is raised after drawing so the next new cursor gets a fresh slot.
    /// </summary>
    private void ShowSavedCursors()
    {
      try
      {
        if (m_GraphCursorMarker1 != null)
        {
          // The point's Y value is read from the signal at the stored time through GetYValue, so
          // the point lies on the curve.
          var coord = new PointF((float)Convert.ToDouble(m_GraphCursorMarker1.CursorTimeValue),
                                 GetYValue(Convert.ToDouble(m_GraphCursorMarker1.CursorTimeValue)));

          m_markerTxt = "M1\n" + m_GraphCursorMarker1.CursorComment;
          int valueMaker1Index = 0;
          int index = -1;
          bool b = false;
          valueMaker1Index = 1;
          // For example, with m_vertLinesCounter at 3 and no slot yet, marker 1 takes slot 3 and
          // the counter becomes 4. With m_marker1Index already at 1, slot 1 is redrawn and the
          // counter stays unchanged.
          if (m_marker1Index < 0)
          {
            index = m_vertLinesCounter;
            m_marker1Index = index;
            b = true;
          }
          else
          {
            index = m_marker1Index;
          }

          vertLinesIndex.Add("M1", index);

          m_markerOneShowed = true;

          // m_markersCoord keeps marker 1 ahead of marker 2: if marker 2 is already shown, this
          // point goes in at position 0; otherwise it is appended.
          if (m_markerTwoShowed)
          {
            m_markersCoord.Insert(0, coord);

            //Show label 
            if (!IsDisposed)
              ultraLabel_markerLine1.BeginInvoke(new MethodInvoker(() => ultraLabel_markerLine1.Visible = true));
          }
          else
          {
            m_markersCoord.Add(coord);
          }

          DrawVertLine(m_markerTxt, coord.X, index);
          
          m_addingMarker = false;
          m_markerCounter++;

          // Passes 1 to select marker 1's readout; the marker 2 block below passes 2.
          ShowMarkerValue(valueMaker1Index);

          if (b)
          {
            m_vertLinesCounter++;
          }

          // BeginInvoke queues the change on the thread that owns the control's handle, and the
          // call is skipped once the panel is disposed.
          if (!IsDisposed)
            ultraExpandableGroupBox_markers.BeginInvoke(new MethodInvoker(() => ultraExpandableGroupBox_markers.Expanded = true));
        }

        if (m_GraphCursorMarker2 != null)
        {
          var coord = new PointF((float)Convert.ToDouble(m_GraphCursorMarker2.CursorTimeValue),
                                 GetYValue(Convert.ToDouble(m_GraphCursorMarker2.CursorTimeValue)));

          m_markerTxt = "M2\n" + m_GraphCursorMarker2.CursorComment;

          int valueMarker2Index = 0;
          int index = -1;
          bool b = false;
          valueMarker2Index = 2;
          if (m_marker2Index < 0)
          {
            index = m_vertLinesCounter;
            m_marker2Index = index;
            b = true;
          }
          else
          {
            index = m_marker2Index;
          }

          vertLinesIndex.Add("M2", index);

          m_markerTwoShowed = true;

          //Show label
          if (!IsDisposed && m_markerOneShowed)
            ultraLabel_markerLine1.BeginInvoke(new MethodInvoker(() => ultraLabel_markerLine1.Visible = true));
         
          // Marker 2 is always appended, which keeps it after marker 1 in the list.
          m_markersCoord.Add(coord);

          DrawVertLine(m_markerTxt, coord.X, index);

          m_addingMarker = false;
          m_markerCounter++;


          ShowMarkerValue(valueMarker2Index);

          if (b)
          {
            m_vertLinesCounter++;
          }

          if (!IsDisposed)
            ultraExpandableGroupBox_markers.BeginInvoke(new MethodInvoker(() => ultraExpandableGroupBox_markers.Expanded = true));
        }

        // Show delta cursors
        if (m_GraphCursorDelta1 != null)
        {
          var point1 = new PointF((float)Convert.ToDouble(m_GraphCursorDelta1.CursorTimeValue),
                                  GetYValue(Convert.ToDouble(m_GraphCursorDelta1.CursorTimeValue)));

          // Delta cursors are restored only as a pair; if just the first record exists, nothing is
          // drawn.
          if (m_GraphCursorDelta2 != null)
          {
            var point2 = new PointF((float)Convert.ToDouble(m_GraphCursorDelta2.CursorTimeValue),
                                    GetYValue(Convert.ToDouble(m_GraphCursorDelta2.CursorTimeValue)));

            int index = -1;
            bool isCreated = false;

            // One slot decision covers both lines: D1 uses index and D2 uses index + 1, so a newly
            // created pair advances the counter twice.
            if (m_deltaOneIndex < 0)
            {
              index = m_vertLinesCounter;
              m_deltaOneIndex = index;
              isCreated = true;
            }
            else
            {
              index = m_deltaOneIndex;
            }

            DrawVertLine("D1", point1.X, index);

            if (isCreated)
            {
              m_vertLinesCounter++;
            }

            DrawVertLine("D2", point2.X, index + 1);
            // m_deltaGap is the time from D1 to D2; for example, 0.25 and 0.75 give 0.5.
            m_deltaGap = point2.X - point1.X;

            if (isCreated)
            {
              m_vertLinesCounter++;
            }

            m_addingDeltaCursor = false;
            m_deltaCursorShowed = true;

            // Cleared first so the list holds exactly two points, D1 at 0 and D2 at 1, which
            // SaveCursors reads back.
            m_deltaCursorsCoord.Clear();
            m_deltaCursorsCoord.Add(point1);
            m_deltaCursorsCoord.Add(point2);

            ShowDeltaValues();

            if (!IsDisposed)
              ultraExpandableGroupBox_DeltaCursors.BeginInvoke(new MethodInvoker(() => ultraExpandableGroupBox_DeltaCursors.Expanded = true));
          }
        }
      }
      catch (Exception ex)
      {
        // The error is logged here and then rethrown to the caller instead of being shown.
        Log.Instance.LogMsg(ex.Message, Log.Level.Error);
        throw ex;
      }
    }

    /// <summary>
    /// Stops playback, writes the edited samples in MyYData back into the wave file stream, then
    /// copies the indicator readings into the measurement.
    /// </summary>
    private void SaveModifiedTimesignal()
    {
      StopPlayback();
      m_WaveFile.ModifyWaveFileStream(MyYData, m_dynamicMeasurementNode.IsUltraSonic, m_isManual,
                                      m_amplification);

      // Update mesure
      var bl = new MeasurementBusinessLogic(m_dynamicMeasurementNode);
      m_Measurement.MeasuredPrimeValue = m_indicator1Value;
      // Which indicators are stored depends on the node. Ultrasonic measurements take indicators 1
      // to 3, and extended accelerometers take 1, 2 and 4. For any other sensor group only
      // MeasuredPrimeValue is set and UpdateMeasurement is not called, but the unsaved flag is
      // still cleared.
      if (m_dynamicMeasurementNode.IsUltraSonic)
      {
        ((ExtendedMeasurement)m_Measurement).MeasuredPeakValue = m_indicator2Value;
        ((ExtendedMeasurement)m_Measurement).RealPeakValue = m_indicator3Value;
        ((ExtendedMeasurement)m_Measurement).AttachedWaveFile = m_WaveFile;
        bl.UpdateMeasurement(m_Measurement);
      }
      else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType ==
               SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
      {
        ((AcceleroDynamicMeasurement)m_Measurement).RealPeakValue = m_indicator2Value;
        ((AcceleroDynamicMeasurement)m_Measurement).Speed = m_indicator4Value;
        ((AcceleroDynamicMeasurement)m_Measurement).AttachedWaveFile = m_WaveFile;
        bl.UpdateMeasurement(m_Measurement);
      }
      m_unsavedModifiedTimeSignal = false;
      return;
    }

    /// <summary>
    /// Edits the manual Y range through a dialog filled with the current limits; the chart is only
    /// rebuilt and repainted when the dialog reports a change.
    /// </summary>
    private void tsYAxisValues_Click(object sender, EventArgs e)
    {
      try
      {
        var dynamicMode = DynamicMode.TimeDomain;

        if (m_WaveFile == null)
        {
          return;
        }

        var frmYValues = new frmYValues(dynamicMode)
        {
          MaxValue = pesgo1.PeGrid.Configure.ManualMaxY,
          MinValue = pesgo1.PeGrid.Configure.ManualMinY,
        };

        frmYValues.ShowDialog();
        if (frmYValues.bChanged)
        {
          pesgo1.PeGrid.Configure.ManualMaxY = frmYValues.MaxValue;
          pesgo1.PeGrid.Configure.ManualMinY = frmYValues.MinValue;
          pesgo1.PeFunction.ReinitializeResetImage();
          pesgo1.Refresh();
        }
      }
      catch (Exception ex)
      {
        // Errors here propagate wrapped in GARRALIAException instead of being shown, unlike the
        // other handlers.
        throw new GARRALIAException(ex.Message, "TimeDomainPanel", "tsYAxisValues_Click(object sender, EventArgs e)");
      }
    }

    /// <summary>
    ///   Used to display the TimeDomainPanel as fulldomain
    /// </summary>
    public void ShowAsFull()
    {
      // In full view the top row is fixed at 54 and the second column at 304, and the widget flag
      // is cleared before the loading picture is repositioned.
      tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
      tableLayoutPanel1.RowStyles[0].Height = 54;
      tableLayoutPanel1.ColumnStyles[1].Width = 304;
      m_isShowedAsWidget = false;

      SetLoadingPicturePosition();
      tableLayoutPanel1.Visible = true;
      Refresh();
    }

    /// <summary>
    ///   Creates simple SGraph
    /// </summary>
    private void CreateSimpleSGraph()
    {
      // Sets up pesgo1 as a line plot with a dotted grid, horizontal and vertical zoom, and drag
      // scrolling, plus fixed colours, fonts and rendering options; the only localised text is the
      // X-axis label.
      pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
      pesgo1.PeUserInterface.Scrollbar.MouseDraggingY = true;

      pesgo1.PePlot.Option.BarGlassEffect = true;
      pesgo1.PePlot.Option.AreaGradientStyle = PlotGradientStyle.RadialTopRight;
      pesgo1.PePlot.Option.AreaBevelStyle = BevelStyle.MediumSmooth;
      pesgo1.PePlot.Option.SplineGradientStyle = PlotGradientStyle.RadialTopRight;
      pesgo1.PePlot.Option.SplineBevelStyle = SplineBevelStyle.MediumSmooth;
      pesgo1.PePlot.Option.AreaBorder = 1;
      pesgo1.PeConfigure.PrepareImages = true;
      pesgo1.PePlot.DataShadows = DataShadows.Shadows;
      pesgo1.PeUserInterface.Allow.FocalRect = false;
      pesgo1.PePlot.Method = SGraphPlottingMethod.Line;
      pesgo1.PeGrid.LineControl = GridLineControl.Both;
      pesgo1.PeGrid.Style = GridStyle.Dot;
      pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
      pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.FilledRect;
      pesgo1.PeString.MainTitle = "";
      pesgo1.PeString.SubTitle = " ";
      pesgo1.PeString.YAxisLabel = "";
      pesgo1.PeString.XAxisLabel = _ResManager.GetString("String1", BLShared.CurrentUICulture);
      pesgo1.PeString.SubsetLabels[0] = "";
      pesgo1.PeColor.SubsetColors[0] = Color.DodgerBlue;
      pesgo1.PeLegend.SubsetLineTypes[0] = LineType.MediumSolid;
      pesgo1.PeLegend.SimplePoint = true;
      pesgo1.PeLegend.SimpleLine = true;
      pesgo1.PeLegend.Style = LegendStyle.OneLine;
      pesgo1.PeGrid.Option.MultiAxisStyle = MultiAxisStyle.SeparateAxes;
      pesgo1.PePlot.Option.GradientBars = 8;
      pesgo1.PeConfigure.TextShadows = TextShadows.Shadows;
      pesgo1.PeFont.MainTitle.Bold = true;
      pesgo1.PeFont.SubTitle.Bold = true;
      pesgo1.PeFont.Label.Bold = true;
      pesgo1.PeFont.Label.Font = "Arial";
      pesgo1.PePlot.Option.LineShadows = true;
      pesgo1.PeFont.FontSize = FontSize.Large;
      pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
      pesgo1.PeData.Precision = DataPrecision.OneDecimal;
      pesgo1.PeFont.Fixed = true;

      pesgo1.PeColor.BitmapGradientMode = true;
      pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;

      // keep two sets for better looking printed results
      pesgo1.PeSpecial.DpiX = 600;
      pesgo1.PeSpecial.DpiY = 600;

      pesgo1.PeConfigure.RenderEngine = RenderEngine.Direct2D;
      pesgo1.PeConfigure.AntiAliasGraphics = true;
      pesgo1.PeConfigure.AntiAliasText = true;
      pesgo1.PeConfigure.BorderTypes = TABorder.DropShadow;
      pesgo1.PeGrid.Option.ShowTickMarkY = ShowTickMarks.TicksOutside;
      pesgo1.PeGrid.Option.ShowTickMarkX = ShowTickMarks.TicksOutside;

      pesgo1.ForeColor = Color.Black;
      pesgo1.PeColor.Text = Color.Black;
      pesgo1.PeFont.Label.Bold = true;
      pesgo1.PeFont.Label.Font = "Arial";

      // This final assignment overrides the earlier TextShadows.Shadows setting, so text is drawn
      // without shadows.
      pesgo1.PeConfigure.TextShadows = TextShadows.NoShadows;
    }

    /// <summary>
    /// Sets the stop event and aborts the thread. It then waits for thread_CreateChart_Stopped in
    /// 100 ms steps, calling Application.DoEvents between waits so queued UI messages keep being
    /// processed. The loop ends when the event is signalled or the thread is no longer alive.
    /// </summary>
    public void StopThread_CreateChart()
    {
      if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
      {
        stopThread_CreateChart.Set();
        m_CreateChartThread.Abort();

        while (m_CreateChartThread.IsAlive)
        {
          WaitHandle[] handles = new[] { thread_CreateChart_Stopped };
          // WaitAll with a single handle just waits up to 100 ms for that one event; passing true
          // exits the synchronization context before waiting.
          if (WaitHandle.WaitAll(handles, 100, true))
          {
            break;
          }
          Application.DoEvents();
        }
      }
    }

    /// <summary>
    /// Same signal, abort and poll sequence as StopThread_CreateChart, using the playback event
    /// pair.
    /// </summary>
    public void StopThread_PlaybackThread()
    {
      if (m_PlaybackThread != null && m_PlaybackThread.IsAlive)
      {
        stopThread_Playback.Set();
        m_PlaybackThread.Abort();

        while (m_PlaybackThread.IsAlive)
        {
          WaitHandle[] handles = new[] { thread_Playback_Stopped };
          if (WaitHandle.WaitAll(handles, 100, true))
          {
            break;
          }
          Application.DoEvents();
        }
      }
    }

    #endregion

    #region public methods

    #region Destructor methods

    /// <summary>
    /// CloseWaveOut runs on every Dispose call, whatever the value of disposing; designer
    /// components are released only when disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      CloseWaveOut();
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Destructor methods

    #endregion

    #endregion
  }

  #endregion
}
