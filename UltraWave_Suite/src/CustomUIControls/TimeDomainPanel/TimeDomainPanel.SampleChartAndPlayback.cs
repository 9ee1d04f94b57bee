/*
 * Builds and drives the time-domain chart for one measurement: it loads sample arrays into the
 * pesgo1 graph, plays the attached wave data through a selectable output device, and recomputes
 * level indicators after blanking a zoomed range. CreateChart resets the graph, configures
 * scaling, zoom, cursor and a one-cell annotation table used as the Play/Stop button, then hands X
 * and Y arrays to the chart. tsbtn_Play_Click builds the output with CreateWaveOut and the input
 * chain with CreateInputStream, attaches CursorReposition, and starts playback. StopPlayback and
 * OnPlaybackStopped undo that state, and CloseWaveOut releases reader and device. The
 * isPlayingSong flag, waveOut, audioFileReader and setVolumeDelegate are shared across these
 * steps, so they must stay in step.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Npgsql;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Redraws the chart from YValues/XValues; YValues must be non-empty, because Max() and
        /// Min() throw on an empty array.
        /// </summary>
        public void CreateChart(float[] YValues, double[] XValues, MeasurementNode dynamicMeasurementNode)
        {
            float MaxValue = 0;
            float MinValue = 0;

            // With no chart control nothing is drawn and HideLoading/ShowAsFull are not called
            // either.
            if (pesgo1 == null)
                return;

            if (!pesgo1.IsDisposed)
            {
                // Reset and Reinitialize go through Invoke so they run on the control's thread,
                // clearing the previous data and settings before the new setup is applied.
                this.pesgo1.Invoke(new MethodInvoker(() => this.pesgo1.PeFunction.Reset()));
                this.pesgo1.Invoke(new MethodInvoker(() => this.pesgo1.PeFunction.Reinitialize()));
            }

            pesgo1.PeConfigure.PrepareImages = true;

            #region ChartStyle --> CreateSimpleSGraph()


            CreateSimpleSGraph();



            #region ProEssentials parameter to adjust manually


            //DataDLL Properties
            //The number of subsets (channels, dimensions) (with custom colors, a subsets number of data must be assigned)
            pesgo1.PeData.Subsets = 1;
            //The number of data points in the dataset
            pesgo1.PeData.Points = YValues.Length;
            //used to get the min/max value from the dynamic array
            MaxValue = YValues.Max();
            MinValue = YValues.Min();
            //XDataDll Properties
            //Set the property value on both the Data and the XData objects
            pesgo1.PeData.UsingXDataii = true;
            //The maximum value represented in the grid window
            pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            //Override the current manual control maximum Y value scale with a newly calculated max value where
            //(X)% of the maximum value correspond to (X)%  the max screen
            pesgo1.PeGrid.Configure.ManualMaxY = MaxValue * 1.25;
            // Both limits are scaled by 1.25, so the trace keeps a margin, e.g. Max 2.0 and Min
            // -1.6 give a Y range of -2.0 to 2.5; with AutoScaleData off further down, these
            // manual limits decide the view.
            pesgo1.PeGrid.Configure.ManualMinY = MinValue * 1.25;
            //Specifies the value within the data that's used to represent null values
            pesgo1.PeData.NullDataValue = -999999;

            //Property
            Api.PEvsetW(pesgo1.PeSpecial.HObject,
                //Value(s) to set
                3013, XValues, (int)dataLength);
            // The X array and then the Y array are written to the chart's native handle by
            // property id, with dataLength as the element count for both.
            Api.PEvsetW(pesgo1.PeSpecial.HObject,
                //Value(s) to set
                2140, YValues, (int)dataLength);
            pesgo1.PeString.SubsetLabels[0] = m_Measurement.MeasuredDateTime.ToString();

            // The data-cross cursor starts on the middle sample, e.g. index 500 for 1000 points.
            pesgo1.PeUserInterface.Cursor.Point = (int)(YValues.Length / 2);

            pesgo1.PeUserInterface.Cursor.Mode = CursorMode.DataCross;

            pesgo1.PeUserInterface.Cursor.MouseCursorControl = true;

            pesgo1.PeUserInterface.HotSpot.Data = true;
            pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = AnnotationHotSpot.Medium;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Medium;

            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;


            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeUserInterface.Scrollbar.MouseWheelFunction = MouseWheelFunction.HorzZoom;
            // Zooming is limited to the horizontal axis so the manual Y limits set above stay in
            // force while the user zooms in time.
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
            pesgo1.PeUserInterface.Scrollbar.MouseWheelZoomSmoothness = 5;
            pesgo1.PeUserInterface.Scrollbar.PinchZoomSmoothness = 2;
            pesgo1.PePlot.Option.BarGlassEffect = true;

            pesgo1.PePlot.ZoomWindow.Show = true;
            pesgo1.PeAnnotation.Line.XAxisZoomWindow[0] = AnnotationZoomWindow.Both;
            pesgo1.PePlot.ZoomWindow.ShowAnnotations = true;
            pesgo1.PePlot.Method = SGraphPlottingMethod.Line;
            pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;
            pesgo1.PeUserInterface.Dialog.PlotCustomization = false;
            pesgo1.PeUserInterface.Cursor.PromptTracking = true;
            pesgo1.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues;
            pesgo1.PeUserInterface.Cursor.PromptLocation = CursorPromptLocation.Text;

            pesgo1.PeData.SpeedBoost = 1;
            pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;
            pesgo1.PeColor.BitmapGradientMode = false;
            pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;
            pesgo1.PeUserInterface.Allow.FocalRect = false;
            pesgo1.PeConfigure.PrepareImages = true;
            pesgo1.PeConfigure.CacheBmp = true;
            pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Transparent;

            pesgo1.PeData.AutoScaleData = false;

            pesgo1.PePlot.SubsetLineTypes[0] = LineType.ThinSolid;
            pesgo1.PePlot.Option.LineShadows = false;


            pesgo1.PeGrid.Option.CustomGridNumbersX = true;

            // Annotation table cell [0,0] is a hot-spot text box that serves as the play button;
            // its text and colour mirror isPlayingSong, red "Stop" while playing and green "Play"
            // otherwise.
            pesgo1.PeAnnotation.Show = true;
            pesgo1.PeAnnotation.Table.Working = 0;
            pesgo1.PeAnnotation.Table.Rows = 2;
            pesgo1.PeAnnotation.Table.Columns = 1;
            pesgo1.PeAnnotation.Table.Type[0, 0] = LegendAnnotationType.TextBox;
            if (isPlayingSong)
            {
                pesgo1.PeAnnotation.Table.Text[0, 0] = "      Stop";
                pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
            }
            else
            {
                pesgo1.PeAnnotation.Table.Text[0, 0] = "      Play";
                pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(0xFF, 0x32, 0xCD, 0x32);
            }
            pesgo1.PeAnnotation.Table.HotSpot[0, 0] = true;
            pesgo1.PeAnnotation.Table.Show = true;
            pesgo1.PeAnnotation.Table.Location = SGraphTALocation.Top;
            pesgo1.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.Bottom;
            // X and Y place the table inside the chart area; the leading spaces in the Play/Stop
            // text pad the label inside its box.
            pesgo1.PeAnnotation.Table.X = 70;
            pesgo1.PeAnnotation.Table.Y = 5;

            pesgo1.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.Bottom;

            pesgo1.PeAnnotation.Table.BackColor = Color.Empty;                
            pesgo1.PeAnnotation.Table.HeaderRows = 0;
            pesgo1.PeAnnotation.Table.HeaderColumn = false;
            pesgo1.PeAnnotation.Table.Border = TABorder.NoBorder;
            pesgo1.PeAnnotation.Table.TextSize = 105;
            pesgo1.PeAnnotation.Graph.Show = true;

            pesgo1.PeData.Filter2D = Filter2D.Gaussian;
            pesgo1.PeConfigure.Composite2D3D = Composite2D3D.Foreground;
            pesgo1.PeFunction.Force3dxNewColors = true;
            pesgo1.PeFunction.Force3dxVerticeRebuild = true;
           



            pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;
            pesgo1.PeUserInterface.Menu.ViewingStyle = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.BorderType = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.FontSize = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.DataPrecision = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.DataShadow = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.GridBold = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.GridInFront = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.GridLine = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.GridBands = MenuControl.Show;
            pesgo1.PeUserInterface.Menu.CustomizeDialog = MenuControl.Show;
            

            #endregion
            #endregion ChartStyle

            // Ultrasonic measurements take a localized Y-axis label, while vibration data is
            // labelled in g.
            if (dynamicMeasurementNode.IsUltraSonic)
            {
                pesgo1.PeString.YAxisLabel = _ResManager.GetString("String23", Base_Classes.BLShared.CurrentUICulture);
            }
            else
            {
                pesgo1.PeString.YAxisLabel = "g";
            }
            pesgo1.PeFunction.Force3dxNewColors = true;
            pesgo1.PeFunction.Force3dxVerticeRebuild = true;

            if (!pesgo1.IsDisposed)
            {
                // ReinitializeResetImage makes the property changes above take effect; the final
                // refresh and the loading/full-view calls also go through Invoke, on the user
                // control itself.
                this.pesgo1.Invoke(new MethodInvoker(() => this.pesgo1.PeFunction.ReinitializeResetImage()));
            }
            if (!this.IsDisposed)
            {
                this.Invoke(new MethodInvoker(this.pesgo1.Refresh));
                this.Invoke(new MethodInvoker(HideLoading));
                this.Invoke(new MethodInvoker(ShowAsFull));
            }
        }


        // To Stop Audio palyback
        public void StopPlayback()
        {
            // The flag is cleared and CursorReposition removed before stopping, so no further
            // cursor moves come from the playback callback.
            isPlayingSong = false;
            m_CursorRepositionDelegate -= CursorReposition;
            if (waveOut != null)
            {
                waveOut.Stop();
            }
        }

        private ISampleProvider CreateInputStream(System.IO.Stream fileStream, string fileName)
        {
            // The reader becomes the shared audioFileReader, which CloseWaveOut disposes and
            // OnPlaybackStopped rewinds.
            audioFileReader = new WaveFileReader(fileStream);

            SampleChannel sampleChannel = new SampleChannel(audioFileReader, true);
            // The lambda captures this SampleChannel, so setVolumeDelegate only controls the
            // stream built by this call; tsbtn_Play_Click calls it right after Init.
            setVolumeDelegate = (vol => sampleChannel.Volume = vol);
            // The metering provider wraps the channel and is what waveOut.Init receives as its
            // sample source.
            MeteringSampleProvider meteringSampleProvider = new MeteringSampleProvider(sampleChannel);
            return meteringSampleProvider;
        }

        private void CreateWaveOut()
        {
            // Any previous device and reader are released first, so each new play starts from a
            // fresh output.
            CloseWaveOut();
            int latency = 200;
            // The device comes from the selected output plugin with a 200 ms latency and function
            // callbacks; OnPlaybackStopped is attached before any playback starts.
            waveOut = SelectedOutputDevicePlugin.CreateDevice(latency, WaveCallbackStrategy.FunctionCallback, 0);
            waveOut.PlaybackStopped += OnPlaybackStopped;
        }

        void OnPlaybackStopped(object sender, StoppedEventArgs e)
        {
            // Cursor updates are detached first so the reset below is not followed by more cursor
            // moves.
            m_CursorRepositionDelegate -= CursorReposition;
            if (e.Exception != null)
            {
                MessageBox.Show(e.Exception.Message, "Playback Device Error");
            }

            // The UI reset only runs while a reader exists; after CloseWaveOut has set it to null
            // the handler just detaches the cursor and reports any error.
            if (audioFileReader != null)
            {
                // Rewinding puts the reader back at the start so a later resume begins from the
                // first sample.
                audioFileReader.Position = 0;
                pesgo1.PeAnnotation.Table.Text[0, 0] = "      Play";
                pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(0xFF, 0x32, 0xCD, 0x32);
                // Horizontal zoom is enabled again here because tsbtn_Play_Click turns zooming off
                // for the length of the playback.
                pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
                this.isPlayingSong = false;
                if (m_streamProcessed != null)
                {
                    // The heterodyned stream built for ultrasonic playback is closed here, once
                    // playback has ended.
                    m_streamProcessed.Close();
                    
                }
                this.BeginInvoke(new MethodInvoker(this.pesgo1.Refresh));
                // PartialReinitialize and ResetImage rebuild the cached image so the annotation
                // button shows "Play" again; the refresh is queued with BeginInvoke.
                pesgo1.PeFunction.PartialReinitialize();
                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Invalidate();
            }
        }

        // used to Close Audio Output
        private void CloseWaveOut()
        {
            // The device is stopped before the reader is disposed, and disposed last, so it no
            // longer reads from a reader that is being released.
            if (waveOut != null)
            {

                waveOut.Stop();
            }
            if (audioFileReader != null)
            {
                audioFileReader.Dispose();
                // The volume setter is dropped with the reader because it captured the
                // SampleChannel built on it.
                setVolumeDelegate = null;
                audioFileReader = null;
            }
            if (waveOut != null)
            {
                waveOut.Dispose();
                waveOut = null;
            }
        }



        /// <summary>
        /// Fills the unmanaged buffer at data with exactly size bytes from m_AudioStream, wrapping
        /// to the stream start when it runs out, so the sound loops; with no stream the buffer gets
        /// silence.
        /// </summary>
        private void Filler(IntPtr data, int size)
        {
            Byte[] sound = new Byte[size];
            if (m_AudioStream != null)
            {
                int filled = 0;
                while (filled < size)
                {
                    int todo = size - filled;
                    // A short read rewinds the stream and the loop reads the rest from the
                    // beginning, e.g. size 4096 with 1000 bytes left reads 1000, rewinds, then
                    // reads 3096.
                    int red = m_AudioStream.Read(sound, filled, todo);
                    if (red < todo)
                    {
                        m_AudioStream.Position = 0;
                    }

                    filled += red;
                }
            }
            else
            {
                for (int i = 0; i < sound.Length; i++)
                {
                    sound[i] = 0;
                }
            }
            // The managed buffer is copied in one step into the caller's memory after it has been
            // completely filled.
            Marshal.Copy(sound, 0, data, size);
        }

        private void Player_MediaError(object pMediaObject)
        {
            System.Windows.Forms.MessageBox.Show("Cannot play media file.");
        }



        /// <summary>
        /// In zoom mode, blanks every sample whose X value falls inside the zoom window, recomputes
        /// the indicators from the whole changed array, and reloads the chart; it does nothing
        /// without wave data or the license flag.
        /// </summary>
        private void btn_raz_Click(object sender, EventArgs e)
        {
            try
            {
                double rmsFull = 0;
                double rms = 0;
                int samplesTreated = 0;
                double maxRms = 0;
                double peakFull = 0;
                double VelocityFull = 0;
                double distance = 0;

                if (m_WaveFile == null || MyYData == null)
                    return;

                if (!LicenseLogic.p_UASLiteLicense)
                    return;

                // Outside zoom mode nothing is changed or recomputed.
                if (pesgo1.PeGrid.Zoom.Mode)
                {
                    for (int i = 0; i < MyYData.Length; i++)
                    {
                        if (MyXData[i] >= pesgo1.PeGrid.Zoom.MinX &&
                            MyXData[i] <= pesgo1.PeGrid.Zoom.MaxX)
                        {
                            MyYData[i] = 0;
                        }
                        // Zeroing happens before accumulation, so blanked samples add nothing to
                        // the sums but still count in the divisor MyYData.Length.
                        rmsFull += Math.Pow(MyYData[i], 2);

                        samplesTreated++;
                        rms += Math.Pow(MyYData[i], 2);

                        //To calculate as close as possible
                        if (samplesTreated == 0.25 * m_WaveFile.SampleRate)
                        {
                            rms /= samplesTreated;
                            rms = Math.Sqrt(rms);
                            if (rms > maxRms)
                            {
                                maxRms = rms;
                            }
                            samplesTreated = 0;
                            rms = 0;
                        }

                        if (Math.Abs(MyYData[i]) > peakFull)
                        {
                            peakFull = Math.Abs(MyYData[i]);
                        }

                        if (!m_dynamicMeasurementNode.IsUltraSonic)
                        {
                            if (i < MyYData.Length - 1)
                            {
                                // For vibration data the acceleration is integrated with the
                                // trapezoid rule, the mean of neighbouring samples divided by the
                                // sample rate, and the squares of this running integral are summed
                                // for an RMS value; the last sample has no neighbour and is
                                // skipped.
                                distance = distance + 0.5 * (MyYData[i] + MyYData[i + 1]) / m_WaveFile.SampleRate.Value;
                                VelocityFull = VelocityFull + Math.Pow(distance, 2);
                            }

                        }
                    }
                    rmsFull /= MyYData.Length;
                    rmsFull = Math.Sqrt(rmsFull);

                    VelocityFull /= MyYData.Length;
                    VelocityFull = Math.Sqrt(VelocityFull);

                    if(m_dynamicMeasurementNode.IsUltraSonic)
                    {
                        // Ultrasonic values are turned into decibels with 20·log10, so a zero
                        // level gives negative infinity.
                        rmsFull = 20 * Math.Log10(rmsFull);
                        maxRms = 20 * Math.Log10(maxRms);
                        peakFull = 20 * Math.Log10(peakFull);
                        // The ultrasonic path passes rms, maxRms, peak and crest factor, while the
                        // vibration path passes rms, peak, crest factor and velocity.
                        UpdateIndicatorValues(rmsFull, maxRms, peakFull, CrestFactor(rmsFull, peakFull));
                    }
                    else
                    {
                        rmsFull = MeasurementBusinessLogic.ConvertAccelerationValue(rmsFull, false);
                        peakFull = MeasurementBusinessLogic.ConvertAccelerationValue(peakFull, false);
                        // The integral of g-valued acceleration is scaled by 9810, the value of g
                        // in mm/s², to give mm/s before unit conversion.
                        VelocityFull *= 9810;//in millimeter/second
                        VelocityFull = MeasurementBusinessLogic.ConvertVelocityValue(VelocityFull, false);
                        UpdateIndicatorValues(rmsFull, peakFull, CrestFactor(rmsFull, peakFull), VelocityFull);
                    }

                    
                    

                    // The chart is rebuilt from the changed arrays, so the blanked range shows as
                    // zero.
                    LoadTimeDomain(MyYData, MyXData,m_dynamicMeasurementNode);

                }


            }
            catch (Exception ex)
            {
                // Any failure is both shown to the user and written to the log.
                MessageBox.Show(ex.Message, _ResManager.GetString("String2", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK,MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Returns peak divided by rms rounded to two decimals, or null when either input is null
        /// or the divisor is zero.
        /// </summary>
        private double? CrestFactor(double? rms, double? peak)
        {
            double rms2;
            if (peak != null && rms != null)
            {
                if (m_dynamicMeasurementNode.IsUltraSonic)
                {
                    // Ultrasonic inputs are in dB, so both are first turned back into linear
                    // values rounded to two decimals, e.g. rms -20 dB gives 0.10 and peak -6 dB
                    // gives 0.50, for a factor of 5.00.
                    rms2 = Convert.ToDouble(Math.Round(Convert.ToDecimal((Math.Pow(10, rms.Value / 20))), 2));
                    return rms2 == 0 ? null : (double?)Convert.ToDouble(Math.Round(Convert.ToDecimal(Convert.ToDouble(Math.Round(Convert.ToDecimal((Math.Pow(10, peak.Value / 20))), 2)) / rms2), 2));
                }
                else
                {
                    // Vibration inputs are already linear, e.g. peak 3.0 over rms 1.2 gives 2.50.
                    return rms == 0 ? null : (double?)Convert.ToDouble(Math.Round(Convert.ToDecimal(peak / rms), 2));
                }
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Playback is stopped before the wave stream is rewritten from MyYData, then the
        /// measurement is saved with that wave file attached.
        /// </summary>
        private void btn_saveRAZ_Click(object sender, EventArgs e)
        {
            StopPlayback();
            m_WaveFile.ModifyWaveFileStream(MyYData, m_dynamicMeasurementNode.IsUltraSonic, m_isManual, m_amplification);




            //Update measurement time
            MeasurementBusinessLogic measLogic = new MeasurementBusinessLogic(m_dynamicMeasurementNode);

            (m_Measurement as ExtendedMeasurement).AttachedWaveFile = m_WaveFile;
            measLogic.UpdateMeasurement(m_Measurement);

        }
        private void btnBackToLiveTileView_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.BackToLiveTileView();
        }

        //Velocity FFT
        private void btn_VelocityFFT_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Each edit button focuses its text box and selects all of its text, so typing replaces
        /// the current value.
        /// </summary>
        private void btn_edit_marker1_Click(object sender, EventArgs e)
        {
            textBox_marker1_valueX.Focus();
            textBox_marker1_valueX.SelectAll();
        }

        private void btn_edit_marker2_Click(object sender, EventArgs e)
        {
            textBox_marker2_valueX.Focus();
            textBox_marker2_valueX.SelectAll();
        }

        private void btn_edit_marker3_Click(object sender, EventArgs e)
        {
            textBox_marker3_valueX.Focus();
            textBox_marker3_valueX.SelectAll();
        }

        private void btn_edit_delta1_Click(object sender, EventArgs e)
        {
            textBox_delta1_valueX.Focus();
            textBox_delta1_valueX.SelectAll();
        }

        private void btn_edit_deltaFreq_Click(object sender, EventArgs e)
        {
            textBox_deltaCursor_deltaT_value.Focus();
            textBox_deltaCursor_deltaT_value.SelectAll();
        }

        private void btn_edit_periodic1_Click(object sender, EventArgs e)
        {
            textBox_periodicCursor1_valueX.Focus();
            textBox_periodicCursor1_valueX.SelectAll();
        }

        private void btn_edit_periodicCursor_deltaT_Click(object sender, EventArgs e)
        {
            textBox_periodicCursor_deltaT_value.Focus();
            textBox_periodicCursor_deltaT_value.SelectAll();
        }

        #region Toolstrip Button Events
        private void tsbtn_BackToLiveTileView_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.BackToLiveTileView();
        }

        private void tsbtn_AddMarker_Click(object sender, EventArgs e)
        {
            // A third marker is refused: with the counter at 2 a message is shown and the adding
            // flag is cleared.
            if (m_markerCounter == 2)
            {
                MessageBox.Show(_ResManager.GetString("String16", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String17", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                m_addingMarker = false;
                return;
            }
            FFT.frmMarkerComments marker = new FFT.frmMarkerComments();
            
            marker.ShowDialog();

            if (marker.CommentAdded)
            {
                // The label is M1 until the first marker is shown, after that M2; a non-empty
                // comment goes on a second line.
                if (m_markerOneShowed == false)
                {
                    m_markerTxt = "M1";
                }
                else
                {
                    m_markerTxt = "M2";
                }
                
                if (marker.Comment != string.Empty)
                {                    
                    m_markerTxt += "\n" + marker.Comment ;
                }
                // The adding flag is set only when the dialog reports that a comment was added; a
                // cancelled dialog leaves it unchanged.
                m_addingMarker = true;
            }
            marker.Dispose();
            
        }

        private void tsbtn_AddDeltaCursor_Click(object sender, EventArgs e)
        {
            // The flag is armed only while no delta cursor is shown, so at most one is requested.
            if (m_deltaCursorShowed == false)
            {
                m_addingDeltaCursor = true;
            }
        }

        private void tsbtn_AddPeriodicCursor_Click(object sender, EventArgs e)
        {
            // As with the delta cursor, a periodic cursor is only requested when none is shown.
            if (m_periodicCursorShowed == false)
            {
                m_addingPeriodicCursor = true;
            }
        }

        private void tsbtn_FreqDomainAccelerationFromTimeDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromTimeDomainToFrequencyDomainVibAcc();
        }

        #endregion

        private void tsbtn_Play_Click(object sender, EventArgs e)
        {
            // Starts playback only when not already playing and wave data exists; otherwise the
            // click only refreshes the chart below.
            if (isPlayingSong == false && m_WaveFile != null)
            {
                nbSamplesPlayed = 0;
                pesgo1.PeAnnotation.Table.Text[0, 0] = "      Stop";
                pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);
                // Zoom is disabled during playback and enabled again by OnPlaybackStopped.
                pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.None;

                // Make sure a playback device has been selected
                if (!SelectedOutputDevicePlugin.IsAvailable)
                {
                    MessageBox.Show("The selected output driver is not available on this system");
                    return;
                }
                // Start playback
                if (waveOut != null)
                {
                    // An existing device that is already playing is left alone, and a paused one
                    // is resumed instead of being rebuilt.
                    if (waveOut.PlaybackState == PlaybackState.Playing)
                        return;
                    if (waveOut.PlaybackState == PlaybackState.Paused)
                    {
                        waveOut.Play();
                        return;
                    }
                }
                // new play
                ISampleProvider sampleProvider;
                try
                {
                    CreateWaveOut();
                }
                catch (Exception driverCreateException)
                {
                    MessageBox.Show(String.Format("{0}", driverCreateException.Message));
                    return;
                }
                try
                {
                    // The stream is rewound so playback and any heterodyne processing start at the
                    // first sample.
                    m_WaveFile.WaveFileStream.Position = 0;


                    //useless with waves lower than 16kHz
                    if (m_dynamicMeasurementNode.IsUltraSonic && m_WaveFile.SampleRate > 32000)
                    {
                        // A sample rate above 32000 Hz can hold content above 16 kHz; that stream
                        // is heterodyned into m_streamProcessed, which OnPlaybackStopped closes.
                        m_streamProcessed =  DoHeterodyne(m_WaveFile);
                        sampleProvider = CreateInputStream(m_streamProcessed,Application.StartupPath + @"\wav files\" + m_WaveFile.WaveFileName);                      
                    }
                    else
                    {
                        sampleProvider = CreateInputStream(m_WaveFile.WaveFileStream,Application.StartupPath + @"\wav files\" + m_WaveFile.WaveFileName);
                    }
                    

                }
                catch (Exception createException)
                {
                    MessageBox.Show(String.Format("{0}", createException.Message), "Error Loading File");
                    return;
                }

                try
                {
                    // CursorReposition is attached before Init so the device gets the callback
                    // that moves the chart cursor; StopPlayback and OnPlaybackStopped remove it
                    // again.
                    m_CursorRepositionDelegate += CursorReposition;
                    waveOut.Init(sampleProvider, m_CursorRepositionDelegate, false);

                }
                catch (Exception initException)
                {
                    MessageBox.Show(String.Format("{0}", initException.Message), "Error Initializing Output");
                    return;
                }
                // setVolumeDelegate was set by CreateInputStream above and sets full volume on the
                // new channel.
                setVolumeDelegate(1);
                isPlayingSong = true;
                
                waveOut.Play();
            }
            this.BeginInvoke(new MethodInvoker(this.pesgo1.Refresh));
            // The annotation button is redrawn, showing "Stop" when playback started.
            pesgo1.PeFunction.PartialReinitialize();
            pesgo1.PeFunction.ResetImage(0, 0);
            pesgo1.Invalidate();
        }
    }
}
