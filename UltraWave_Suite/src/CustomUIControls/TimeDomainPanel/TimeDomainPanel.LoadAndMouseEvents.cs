/*
 * Loads a wave file or raw sample arrays into the time-domain chart pesgo1 on a background
 * CreateChart thread, and handles the toolbar, checkbox and mouse events for that chart. Most
 * edits are two-step: a button or dialog sets an m_adding* flag, and the next click on the chart
 * places a marker, annotation, delta pair or six periodic lines at the nearest data point. The
 * hot-spot handlers record which annotation was hit in nDragIndexA, and pesgo1_MouseMove then
 * drags it. The delta and periodic gaps are rebuilt from the dragged line's number, with lines
 * located through the shared counters m_vertLinesCounter, m_deltaOneIndex and m_periodicOneIndex.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.DomainGraphs;
using Gigasoft.ProEssentials.Enums;
using System.Threading;
using NAudio.Wave;
using System.Data;
using Gigasoft.ProEssentials;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.FFT;
using Gigasoft.ProEssentials.EventArg;
using Gigasoft.ProEssentials.Structs;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel : UserControl
    {
        #region Create_Chart_Thread

        /// <summary>
        /// Prepares the panel for one wave file, then hands chart building to a new thread so the
        /// UI thread returns at once. Init runs first, so all per-file state below is set after it.
        /// Button visibility is adjusted before any data is read. A null waveFile only hides the
        /// chart; the earlier thread and playback are still stopped first.
        /// </summary>
        private void LoadTimeDomain(WaveFile waveFile, MeasurementNode dynamicMeasurementNode)
        {
            this.Init();

            m_unsavedModifiedTimeSignal = false;
            m_dynamicMeasurementNode = dynamicMeasurementNode;

            // The velocity FFT buttons stay visible only when the sensor SoftID is one of these
            // four literal values; for any other ID both are hidden.
            if (dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID != "0x0E01" && dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID != "0x0E02" && dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID != "0x0E04" && dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID != "0x0E05")
            {
                this.btn_VelocityFFT.Visible = false;
                this.tsbtn_FreqDomainVelocityFromTimeDomain.Visible = false;
            }

            // Exactly one of the two frequency-domain buttons is hidden: acceleration for
            // ultrasonic nodes, ultrasonic otherwise.
            if (dynamicMeasurementNode.IsUltraSonic)
            {
                this.tsbtn_FreqDomainAccelerationFromTimeDomain.Visible = false;
            }
            else
            {
                this.tsbtn_FreqDomainUSFromTimeDomain.Visible = false;
            }

            // A chart thread still running from the previous load is stopped before
            // m_CreateChartThread is replaced, so two CreateChart runs never fill the chart at
            // once.
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                StopThread_CreateChart();
            }

            StopPlayback();

            if (waveFile != null)
            {
                m_WaveFile = waveFile;

                MeasurementBusinessLogic measurementBL = new MeasurementBusinessLogic(dynamicMeasurementNode);
                // The measurement ID is stored as text on the wave file and converted here;
                // Convert.ToInt32 throws a FormatException if it is not numeric.
                m_Measurement = measurementBL.RetrieveMeasurement(Convert.ToInt32(m_WaveFile.MeasurementID));

                ShowLoading();
                ShowIndicatorValues();

                // The measurement sensitivity is kept as the amplification factor for later reads
                // of the signal.
                m_amplification = m_Measurement.Sensitivity;
                m_isManual = m_Measurement.IsManuallyEntered;

                DomainGraphBusinessLogic domainGraphBL = new DomainGraphBusinessLogic();
                // Load markers
                m_GraphCursorMarker1 = domainGraphBL.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One,
                                                                               Convert.ToInt32(m_WaveFile.CategoryID),
                                                                               Convert.ToInt32(m_WaveFile.MeasurementID));

                m_GraphCursorMarker2 = domainGraphBL.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two,
                                                                               Convert.ToInt32(m_WaveFile.CategoryID),
                                                                               Convert.ToInt32(m_WaveFile.MeasurementID));

                // Load cursors
                m_GraphCursorDelta1 = domainGraphBL.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One, Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID));
                // The second delta cursor is only looked up when the first exists, so the pair is
                // loaded together; otherwise m_GraphCursorDelta2 is not touched here.
                if (m_GraphCursorDelta1 != null)
                {
                    m_GraphCursorDelta2 = domainGraphBL.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two, Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID));
                }

                // The lambda captures this call's waveFile and node, so the thread works on them
                // even if another load changes the fields later.
                m_CreateChartThread = new Thread(() => CreateChart(waveFile, dynamicMeasurementNode, true));
                // Both signals are reset before Start, so a stop request left by
                // StopThread_CreateChart does not end the new run at once.
                stopThread_CreateChart.Reset();
                thread_CreateChart_Stopped.Reset();
                m_CreateChartThread.Start();
            }
            else
                pesgo1.Visible = false;
        }

        /// <summary>
        /// Overload for data that is already in memory: it skips Init, the button rules, the
        /// measurement lookup and the cursor loading, and only restarts the chart thread with the
        /// given arrays. The same stop-then-reset order as above is kept.
        /// </summary>
        private void LoadTimeDomain(float[] YValues, double[] XValues, MeasurementNode dynamicMeasurementNode)
        {
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                StopThread_CreateChart();
            }

            StopPlayback();

            ShowLoading();

            m_CreateChartThread = new Thread(() => CreateChart(YValues, XValues, dynamicMeasurementNode));
            stopThread_CreateChart.Reset();
            thread_CreateChart_Stopped.Reset();
            m_CreateChartThread.Start();
        }

        #endregion

        #region Output_Device_Plugin

        /// <summary>
        /// Always picks the plugin named "WaveOut" from m_OutputDevicePluginCollection; First
        /// throws InvalidOperationException if no plugin has that name.
        /// </summary>
        private IOutputDevicePlugin SelectedOutputDevicePlugin
        {
            get
            {
                return m_OutputDevicePluginCollection.Where(x => x.Name == "WaveOut").First();
            }
        }

        #endregion WaveOut

        #region Playback

        /// <summary>
        /// Read-only view of the file loaded by LoadTimeDomain; it is not changed by the array
        /// overload.
        /// </summary>
        public WaveFile CurrentWaveFile
        {
            get { return m_WaveFile; }
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Reloads the wave data when the optimized (down-sampled) view is toggled, then rebuilds
        /// scaling, cursor, peaks and image. Runs on the UI thread with a wait cursor, which the
        /// finally block restores even if the read throws.
        /// </summary>
        private void OptimizedViewCheckedChanged(object sender, System.EventArgs e)
        {
            float M1Y = 0;
            float M2Y = 0;

            try
            {
                Cursor = Cursors.WaitCursor;
                pesgo1.PeData.Xii.Clear();
                pesgo1.PeData.Y.Clear();

                // ReadWaveData refills the shared MyXData and MyYData arrays and dataLength, and
                // returns the two Y bounds through M1Y and M2Y.
                ReadWaveData(m_WaveFile, m_dynamicMeasurementNode, ref M1Y, ref M2Y);

                pesgo1.PeData.Subsets = 1;
                pesgo1.PeData.Points = (Int32)dataLength;

                // The Y range is widened by 25% on each side of the returned bounds; for example
                // M1Y = -2 and M2Y = 3 give a range of -2.5 to 3.75.
                pesgo1.PeGrid.Configure.ManualMaxY = M2Y * 1.25;
                pesgo1.PeGrid.Configure.ManualMinY = M1Y * 1.25;

                // Both arrays are passed straight to the chart object handle with dataLength as
                // the count, so Points above must already match that length.
                Api.PEvsetW(pesgo1.PeSpecial.HObject, 3013, MyXData, (int)dataLength);
                Api.PEvsetW(pesgo1.PeSpecial.HObject, 2140, MyYData, (int)dataLength);

                // The data cursor starts at the middle sample, for example point 500 when
                // dataLength is 1000.
                pesgo1.PeUserInterface.Cursor.Point = (int)dataLength / 2;

                // Resetting and saving cursors are allowed only when the down-sampled view is off.
                tsbtn_raz.Enabled = !this._CBDownSampleView.Checked;
                tsSaveCursors.Enabled = !this._CBDownSampleView.Checked;
                // Display Highest Peaks
                this.ShowHighestPeakValues(radbtn_allValues.Checked);
                // Each peak label is numbered from #1; graph annotations whose text starts with
                // "#" cannot be dragged, see pesgo1_PeGraphAnnotHotSpot.
                for (int i = 0; i < m_highestPeaksArray.Count(); i++)
                {
                    DrawHighPeakAnnotation("#" + (i + 1).ToString(), m_highestPeaksArray[i].X, m_highestPeaksArray[i].Y, m_highestPeakIndex + i);
                }

                // Refresh the Resources and Reset the Image
                pesgo1.PeFunction.ReinitializeResetImage();
                // Refresh the picture box
                this.BeginInvoke(new MethodInvoker(this.pesgo1.Refresh));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for a marker comment and builds the label "M" + next number + newline + comment,
        /// for example "M3\n..." when m_markerCounter is 2. In DataCross cursor mode the marker is
        /// drawn at once at the cursor's data point. Otherwise m_addingMarker is set and
        /// pesgo1_MouseClick places it on the next chart click. Nothing changes if the dialog
        /// returns without a comment.
        /// </summary>
        private void btn_AddMarker_Click(object sender, System.EventArgs e)
        {
            frmMarkerComments markerTxt = new frmMarkerComments();
            markerTxt.ShowDialog();

            if (markerTxt.CommentAdded)
            {
                // Initialize text for cursor
                m_markerTxt = "M" + (m_markerCounter + 1).ToString() + "\n";
                m_markerTxt += markerTxt.Comment;

                if (pesgo1.PeUserInterface.Cursor.Mode == CursorMode.DataCross)
                {
                    // The X value comes from the cursor's own subset and point, so the line sits
                    // exactly on a sample.
                    DrawVertLine(m_markerTxt, pesgo1.PeData.X[pesgo1.PeUserInterface.Cursor.Subset,
                                              pesgo1.PeUserInterface.Cursor.Point], m_vertLinesCounter);

                    // The counter is raised before the dictionary key is built, so the key matches
                    // the label, for example "M3" with m_markerCounter going from 2 to 3.
                    m_markerCounter++;
                    vertLinesIndex.Add("M" + m_markerCounter.ToString(), m_vertLinesCounter);
                    m_vertLinesCounter++;

                    m_markersCoord.Add(new PointF(pesgo1.PeData.X[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point],
                                                  pesgo1.PeData.Y[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point]));

                    ShowMarkerValue(m_markerCounter);
                }
                else
                {
                    m_addingMarker = true;
                }
            }

            // The dialog is disposed on both paths, whether or not a comment was added.
            markerTxt.Dispose();
        }

        /// <summary>
        /// Unchecking switches the chart cursor to NoCursor; both branches rebuild the chart image
        /// and redraw.
        /// </summary>
        private void checkBox_showCursor_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_showCursor.Checked)
            {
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
        /// Finds the first line annotation whose text holds "|HM1" and moves it to X = -999, then
        /// stops. The annotation entry is not removed, so stored line indexes such as
        /// m_marker1Index still refer to the same slot.
        /// </summary>
        private void btn_deleteMarker1_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < pesgo1.PeAnnotation.Line.XAxisText.Length(); i++)
            {
                if (pesgo1.PeAnnotation.Line.XAxisText[i].Contains("|HM1"))
                {
                    pesgo1.PeAnnotation.Line.XAxis[i] = -999;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the cursor's subset, point number and X/Y data values into the control's Text on
        /// each cursor move.
        /// </summary>
        private void pesgo1_PeCursorMoved(object sender, System.EventArgs e)
        {
            this.Text = "Subset " + Convert.ToString(pesgo1.PeUserInterface.Cursor.Subset) +
                " Point # " + Convert.ToString(pesgo1.PeUserInterface.Cursor.Point) +
                " XData = " + Convert.ToString(pesgo1.PeData.X[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point]) +
                " YData = " + Convert.ToString(pesgo1.PeData.Y[pesgo1.PeUserInterface.Cursor.Subset, pesgo1.PeUserInterface.Cursor.Point]);
        }

        /// <summary>
        /// Annotation 0 never starts a vertical-line drag, but nDragIndexA is still set to it;
        /// pesgo1_MouseMove then returns early for index 0.
        /// </summary>
        private void pesgo1_PeVertLineAnnotHotSpot(object sender, Gigasoft.ProEssentials.EventArg.GraphAnnotHotSpotEventArgs e)
        {
            if (e.AnnotationIndex > 0)
            {
                vertLineDragging = true;
            }

            nDragIndexA = e.AnnotationIndex;
        }

        /// <summary>
        /// Only arms the next chart click to place the delta pair; a second press while the pair is
        /// shown does nothing.
        /// </summary>
        private void btn_addDeltaCursor_Click(object sender, EventArgs e)
        {
            if (m_deltaCursorShowed == false)
            {
                m_addingDeltaCursor = true;
            }


        }

        /// <summary>
        /// Keeps the comment for pesgo1_MouseClick, which places the free annotation at the next
        /// click position.
        /// </summary>
        private void btn_addAnnotation_Click(object sender, EventArgs e)
        {
            frmMarkerComments markerTxt = new frmMarkerComments();
            markerTxt.ShowDialog();


            if (markerTxt.CommentAdded)
            {
                m_markerTxt = markerTxt.Comment;
                m_addingAnnotation = true;
            }
        }

        /// <summary>
        /// Peak labels, whose text starts with "#", are skipped so they cannot be dragged; any
        /// other graph annotation is marked for dragging.
        /// </summary>
        private void pesgo1_PeGraphAnnotHotSpot(object sender, Gigasoft.ProEssentials.EventArg.GraphAnnotHotSpotEventArgs e)
        {
            if (pesgo1.PeAnnotation.Graph.Text[e.AnnotationIndex].StartsWith("#"))
            {
                return;
            }

            annotationDragging = true;
            nDragIndexA = e.AnnotationIndex;
        }

        /// <summary>
        /// Drags the annotation chosen by a hot-spot handler. The last mouse position is turned
        /// into graph units and clamped to the manual axis range, so a line or label can never
        /// leave the visible plot. Vertical lines and graph annotations are handled by separate
        /// flags, and both cases redraw the chart.
        /// </summary>
        private void pesgo1_MouseMove(object sender, MouseEventArgs e)
        {
            if (nDragIndexA == 0)
            {
                return;
            }

            int yAxisIndex;
            int lX, lY;
            int _x = pesgo1.PeUserInterface.Cursor.LastMouseMove.X;
            int _y = pesgo1.PeUserInterface.Cursor.LastMouseMove.Y;

            double lValueX = 0;
            double lValueY = 0;

            yAxisIndex = 0;
            lX = _x; lY = _y;
            // ConvPixelToGraph fills lValueX and lValueY from the pixel position in lX and lY, for
            // Y axis 0.
            pesgo1.PeFunction.ConvPixelToGraph(ref yAxisIndex, ref lX, ref lY, ref lValueX, ref lValueY, false, false, false);

            if (lValueX <= pesgo1.PeGrid.Configure.ManualMinX)
            {
                lValueX = pesgo1.PeGrid.Configure.ManualMinX;
            }
            else if (lValueX >= pesgo1.PeGrid.Configure.ManualMaxX)
            {
                lValueX = pesgo1.PeGrid.Configure.ManualMaxX;
            }

            if (lValueY <= pesgo1.PeGrid.Configure.ManualMinY)
            {
                lValueY = pesgo1.PeGrid.Configure.ManualMinY;
            }
            else if (lValueY >= pesgo1.PeGrid.Configure.ManualMaxY)
            {
                lValueY = pesgo1.PeGrid.Configure.ManualMaxY;
            }

            if (vertLineDragging)
            {
                // Periodic lines are tagged "|HP" and parsed from offset 3 into their number.
                // Dragging line n (n > 1) to the right of P1 sets the gap to (x - P1) / (n - 1);
                // for example P4 dragged to 1.9 with P1 at 1.0 gives a gap of 0.3. Dragging P1
                // itself moves it to x and keeps the gap. A drag of a later line to the left of P1
                // is ignored.
                if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HP"))
                {
                    m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));
                    if (m_periodicGapCoef > 1)
                    {
                        if (lValueX > pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])
                        {
                            m_periodicGapCoef = m_periodicGapCoef - 1;
                            m_periodicGap = (float)(lValueX - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]) / m_periodicGapCoef;
                            MovePeriodicCursors();
                        }
                    }
                    else if (m_periodicGapCoef == 1)
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = lValueX;
                        MovePeriodicCursors();
                    }

                }
                else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HD"))
                {
                    m_deltaGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3));
                    if (m_deltaGapCoef > 1)
                    {
                        if (lValueX > pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])
                        {
                            m_deltaGapCoef = m_deltaGapCoef - 1;
                            m_deltaGap = (float)(lValueX - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;
                            MoveDeltaCursors();
                        }
                    }
                    else if (m_deltaGapCoef == 1)
                    {
                        pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = lValueX;
                        MoveDeltaCursors();
                    }
                }
                else
                {
                    // Any other vertical line simply follows the mouse X.
                    pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = (float)lValueX;

                    if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA] != string.Empty)
                    {
                        // The single character at offset 3 is read as the marker number, as in a
                        // tag such as "|HM1". Only markers 1 to 3 have readout boxes, so higher
                        // numbers update nothing here.
                        int markerIndex = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3, 1));
                        if (markerIndex == 1)
                        {
                            textBox_marker1_valueX.Text = lValueX.ToString("0.###");
                            label_marker1_valueY.Text = GetYValue(lValueX).ToString("0.##");
                        }
                        else if (markerIndex == 2)
                        {
                            textBox_marker2_valueX.Text = lValueX.ToString("0.###");
                            label_marker2_valueY.Text = GetYValue(lValueX).ToString("0.##");
                        }
                        else if (markerIndex == 3)
                        {
                            textBox_marker3_valueX.Text = lValueX.ToString("0.###");
                            label_marker3_valueY.Text = GetYValue(lValueX).ToString("0.##");
                        }
                    }
                }

                // ResetImage redraws without reinitializing the whole chart, which keeps dragging
                // responsive on every mouse move.
                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Refresh();
            }

            if (annotationDragging)
            {
                pesgo1.PeAnnotation.Graph.X[nDragIndexA] = (float)lValueX;
                pesgo1.PeAnnotation.Graph.Y[nDragIndexA] = (float)lValueY;

                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Refresh();
            }
        }

        private void checkBox_showDataPoints_CheckedChanged(object sender, EventArgs e)
        {
            // Turn the data points on or off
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
        /// Completes whichever placement a button armed, each on the nearest data point to the last
        /// mouse position, then clears that flag. Independently, a click on hot spot type 23
        /// toggles playback.
        /// </summary>
        private void pesgo1_MouseClick(object sender, MouseEventArgs e)
        {
            int X, Y;
            Point mousePoint;
            HotSpotData hsd;

            if (m_addingMarker)
            {
                Point lastMouseMove = pesgo1.PeUserInterface.Cursor.LastMouseMove;
                PointF nearestPoint = GetNearestPoint(lastMouseMove.X, lastMouseMove.Y);

                int markerIndex = 0;
                int vertLinkeIndex = -1;
                bool incrementCounter = false;

                // M1 and M2 reuse the line slot saved in m_marker1Index or m_marker2Index when one
                // exists, so re-adding them redraws the same annotation instead of using a new
                // slot. Only a new slot advances m_vertLinesCounter.
                if (m_markerTxt.Contains("M1"))
                {
                    markerIndex = 1;
                    if (m_marker1Index < 0)
                    {
                        vertLinkeIndex = m_vertLinesCounter;
                        m_marker1Index = vertLinkeIndex;
                        incrementCounter = true;
                    }
                    else
                    {
                        vertLinkeIndex = m_marker1Index;
                    }

                    vertLinesIndex.Add("M1", vertLinkeIndex);
                    m_markerOneShowed = true;
                    // When M2 already exists, M1's coordinate is inserted at the front so
                    // m_markersCoord stays in M1, M2 order.
                    if (m_markerTwoShowed)
                    {
                        m_markersCoord.Insert(0, nearestPoint);
                        ultraLabel_markerLine1.Visible = true;
                    }
                    else
                    {
                        m_markersCoord.Add(nearestPoint);
                    }
                }
                else if (m_markerTxt.Contains("M2"))
                {
                    markerIndex = 2;
                    if (m_marker2Index < 0)
                    {
                        vertLinkeIndex = m_vertLinesCounter;
                        m_marker2Index = vertLinkeIndex;
                        incrementCounter = true;
                    }
                    else
                    {
                        vertLinkeIndex = m_marker2Index;
                    }
                    vertLinesIndex.Add("M2", vertLinkeIndex);
                    m_markerTwoShowed = true;
                    if (m_markerOneShowed)
                    {
                        ultraLabel_markerLine1.Visible = true;
                    }
                    m_markersCoord.Add(nearestPoint);
                }
                else
                {
                    // Any other marker label takes the next marker number and always a new line
                    // slot.
                    markerIndex = m_markerCounter + 1;
                    vertLinkeIndex = m_vertLinesCounter;
                    incrementCounter = true;
                    vertLinesIndex.Add("M" + markerIndex.ToString(), vertLinkeIndex);
                    m_markersCoord.Add(nearestPoint);
                }

                DrawVertLine(m_markerTxt, nearestPoint.X, vertLinkeIndex);
                m_addingMarker = false;
                m_markerCounter++;
                ShowMarkerValue(markerIndex);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }

                ultraExpandableGroupBox_markers.Expanded = true;
            }

            if (m_addingAnnotation)
            {
                Point lastMouseMove = pesgo1.PeUserInterface.Cursor.LastMouseMove;
                PointF nearestPoint = GetNearestPoint(lastMouseMove.X, lastMouseMove.Y);

                // The free annotation is placed at the raw click pixel rather than the nearest
                // data point, and always takes a new slot.
                DrawAnnotation(m_markerTxt, lastMouseMove.X, lastMouseMove.Y, m_vertLinesCounter);
                m_addingAnnotation = false;

                m_vertLinesCounter++;
            }

            if (m_addingDeltaCursor)
            {
                Point lastMouseMove = pesgo1.PeUserInterface.Cursor.LastMouseMove;
                PointF nearestPoint = GetNearestPoint(lastMouseMove.X, lastMouseMove.Y);
                int vertLinkeIndex = -1;
                bool incrementCounter = false;
                // D2 starts at the data point nearest to 150 pixels right of the click, so the
                // initial gap depends on the current zoom.
                PointF D2Point = GetNearestPoint(lastMouseMove.X + 150, lastMouseMove.Y);

                // D1 and D2 use two adjacent slots; a new pair advances m_vertLinesCounter twice,
                // a reused pair (m_deltaOneIndex already set) not at all.
                if (m_deltaOneIndex < 0)
                {
                    vertLinkeIndex = m_vertLinesCounter;
                    m_deltaOneIndex = vertLinkeIndex;
                    incrementCounter = true;
                }
                else
                {
                    vertLinkeIndex = m_deltaOneIndex;
                }

                DrawVertLine("D1", nearestPoint.X, vertLinkeIndex);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }

                DrawVertLine("D2", D2Point.X, vertLinkeIndex + 1);
                // Delta Value Horizontal
                this.m_deltaGap = D2Point.X - nearestPoint.X;
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }

                m_addingDeltaCursor = false;
                m_deltaCursorShowed = true;

                // The coordinate list is rebuilt as [D1, D2] before ShowDeltaValues reads it.
                m_deltaCursorsCoord.Clear();
                m_deltaCursorsCoord.Add(nearestPoint);
                m_deltaCursorsCoord.Add(D2Point);

                this.ShowDeltaValues();
                this.ultraExpandableGroupBox_DeltaCursors.Expanded = true;
            }

            if (m_addingPeriodicCursor)
            {
                Point lastMouseMove = pesgo1.PeUserInterface.Cursor.LastMouseMove;
                PointF P1Point = GetNearestPoint(lastMouseMove.X, lastMouseMove.Y);
                // Second point is 150 pixels away on the same axes
                PointF P2Point = GetNearestPoint(lastMouseMove.X + 150, lastMouseMove.Y);
                int vertLinkeIndex = -1;
                bool incrementCounter = false;

                // Define as a global variable to be used by other periodic gaps.
                m_periodicGap = P2Point.X - P1Point.X;

                if (m_periodicOneIndex < 0)
                {
                    vertLinkeIndex = m_vertLinesCounter;
                    m_periodicOneIndex = vertLinkeIndex;
                    incrementCounter = true;
                }
                else
                {
                    vertLinkeIndex = m_periodicOneIndex;
                }

                // Draw the 6 Periodic lines
                DrawVertLine("P1", P1Point.X, vertLinkeIndex);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }
                DrawVertLine("P2", P1Point.X + m_periodicGap, vertLinkeIndex + 1);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }
                DrawVertLine("P3", P1Point.X + m_periodicGap * 2, vertLinkeIndex + 2);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }
                DrawVertLine("P4", P1Point.X + m_periodicGap * 3, vertLinkeIndex + 3);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }
                DrawVertLine("P5", P1Point.X + m_periodicGap * 4, vertLinkeIndex + 4);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }
                DrawVertLine("P6", P1Point.X + m_periodicGap * 5, vertLinkeIndex + 5);
                if (incrementCounter)
                {
                    m_vertLinesCounter++;
                }

                m_addingPeriodicCursor = false;
                m_periodicCursorShowed = true;

                m_periodicCursorsCoord.Clear();
                // Coordinates are read back from the annotation positions, with Y taken from
                // GetYValue at each X, so the list matches what was drawn.
                m_periodicCursorsCoord.Add(new PointF((float)this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex], GetYValue(this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])));
                m_periodicCursorsCoord.Add(new PointF((float)this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1], GetYValue(this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])));
                m_periodicCursorsCoord.Add(new PointF((float)this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2], GetYValue(this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2])));
                m_periodicCursorsCoord.Add(new PointF((float)this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3], GetYValue(this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3])));
                m_periodicCursorsCoord.Add(new PointF((float)this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4], GetYValue(this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4])));
                m_periodicCursorsCoord.Add(new PointF((float)this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5], GetYValue(this.pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5])));

                this.ShowPeriodicValues();
                this.ultraExpandableGroupBox_PeriodicCursors.Expanded = true;
            }

            mousePoint = pesgo1.PeUserInterface.Cursor.LastMouseMove;

            X = mousePoint.X;
            Y = mousePoint.Y;

            // GetHotSpot must run before GetHotSpotData so the data describes the object under
            // this click.
            pesgo1.PeFunction.GetHotSpot(X, Y);
            hsd = pesgo1.PeFunction.GetHotSpotData();
            if (hsd.Type == (HotSpotType)23)
            {
                PlayOrStop();
            }
        }

        /// <summary>
        /// Both calls are queued on the message loop, so the tile view form's double buffering is
        /// turned off and the form refreshed after this handler returns.
        /// </summary>
        private void pesgo1_MouseDown(object sender, MouseEventArgs e)
        {
            BeginInvoke(new MethodInvoker(m_lifeTileViewForm.TurnOffFormLevelDoubleBuffering));
            BeginInvoke(new MethodInvoker(m_lifeTileViewForm.Refresh));
        }

        /// <summary>
        /// Makes no change to e, so the grid numbers keep the chart's own text.
        /// </summary>
        private void pesgo1_PeCustomGridNumber(object sender, CustomGridNumberEventArgs e)
        {

        }

        #endregion
    }
}
