/*
 * Loads a WAV stream into the panel's time-domain chart. CreateChart resets and rebuilds the
 * chart, then calls ReadWaveData, which parses the RIFF header at fixed offsets into shared
 * fields, creates the shared reader r and hands the sample data to ReadWaveFileRaw (every frame)
 * or ReadWaveFileOptimized (one frame per group). The down-sample checkbox decides which of the
 * two runs. Both readers fill the shared MyXData and MyYData arrays and dataLength, widen the minY
 * and maxY refs, and pass local extremes to BuildHighestPeak, which keeps two ranked peak tables
 * that ResetHighestPeak clears before each read. CreateChart then hands the arrays, the scale and
 * the peak annotations to the chart and queues the repaint and HideLoading on the control's
 * thread, while the custom-menu handler later toggles the data cursor.
 */
using Gigasoft.ProEssentials.Enums;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Logger;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel : UserControl
    {
        #region Methods

        #region 1 Events
        #region 1.1 pesgo1_PeCustomMenu
        /// <summary>
        /// Handles clicks on the chart's custom menu. Only item index 1 is acted on, and it works
        /// as a check toggle for the crosshair data cursor.
        /// </summary>
        private void Pesgo1_PeCustomMenu(Object sender, Gigasoft.ProEssentials.EventArg.CustomMenuEventArgs e)
        {
            if (e.MenuIndex == 1)
            {
                // The state read next decides which way the toggle goes, so the value assigned on
                // this line is overwritten at once.
                Gigasoft.ProEssentials.Enums.CustomMenuState result = Gigasoft.ProEssentials.Enums.CustomMenuState.Unchecked;
                result = this.pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0];
                if (result == Gigasoft.ProEssentials.Enums.CustomMenuState.Checked)
                {
                    result = Gigasoft.ProEssentials.Enums.CustomMenuState.Unchecked;
                    // Going from checked to unchecked removes the cursor, and the image is rebuilt
                    // and repainted so the change shows at once.
                    pesgo1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.NoCursor;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
                else
                {
                    result = Gigasoft.ProEssentials.Enums.CustomMenuState.Checked;
                    // Going from unchecked to checked turns on the DataCross cursor, the same mode
                    // CreateChart sets.
                    pesgo1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.DataCross;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
                // The flipped state is written back after the cursor change, so the menu tick
                // matches the cursor mode on the next click.
                pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0] = result;
            }
        }
        #endregion
        #endregion

        #region 2 Private methods

        #region 2.1 BuildHighestPeak
        /// <summary>
        /// Inserts one detected peak into two fixed-size tables kept in descending order.
        /// m_highestPeaksInAllSamplesArray ranks peaks by absolute amplitude, and
        /// m_highestPeaksInPositiveSamplesArray ranks only positive values. Entries below the
        /// insertion slot move down one place and the last entry falls off, so each table keeps its
        /// length. Slots cleared to (0,0) by ResetHighestPeak count as empty and are filled first.
        /// </summary>
        private void BuildHighestPeak(float y, double x)
        {
            for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
            {
                // The test uses >=, so a new peak equal in size to a stored one is placed ahead of
                // it. Example: with the table [5, 3, 0] and y = -4, |-4| < 5 fails, then |-4| >= 3
                // holds at index 1, and the table becomes [5, -4, 3].
                if (Math.Abs(y) >= Math.Abs(m_highestPeaksInAllSamplesArray[i].Y))
                {
                    // The shift runs from the end backwards, so each entry is copied before its
                    // slot is overwritten.
                    for (int j = m_highestPeaksInAllSamplesArray.Count() - 1; j > i; j--)
                    {
                        m_highestPeaksInAllSamplesArray[j] = m_highestPeaksInAllSamplesArray[j - 1];
                    }
                    m_highestPeaksInAllSamplesArray[i].Y = y;
                    m_highestPeaksInAllSamplesArray[i].X = (float)x;
                    break;
                }
            }
            for (int i = 0; i < m_highestPeaksInPositiveSamplesArray.Count(); i++)
            {
                // Negative peaks never enter this table. The strict > below also keeps a value of
                // zero out, because empty slots already hold 0.
                if (y >= 0f)
                {
                    if (y > m_highestPeaksInPositiveSamplesArray[i].Y)
                    {
                        for (int j = m_highestPeaksInPositiveSamplesArray.Count() - 1; j > i; j--)
                        {
                            m_highestPeaksInPositiveSamplesArray[j] = m_highestPeaksInPositiveSamplesArray[j - 1];
                        }
                        m_highestPeaksInPositiveSamplesArray[i].Y = y;
                        m_highestPeaksInPositiveSamplesArray[i].X = (float)x;
                        break;
                    }
                }
            }
        }
        #endregion

        #region 2.2 ReadWaveData
        /// <summary>
        /// Reads the header fields of the chosen stream into shared fields (format, channel count,
        /// _SampleRate, bitsPerSample and others), derives the frame count and duration, moves the
        /// stream to the first sample and delegates the sample reading. minY and maxY start at zero
        /// and only move outward, so the range they return always includes zero.
        /// </summary>
        private void ReadWaveData(WaveFile waveFile, MeasurementNode dynamicMeasurementNode, ref float minY, ref float maxY)
        {
            minY = 0f;
            maxY = 0f;

            // The peak tables must be cleared before the readers call BuildHighestPeak. Otherwise
            // peaks from the previous file would stay ranked.
            ResetHighestPeak();

            Stream fs = default(Stream);
            // Heterodyne conversion is used only when the down-sample view is checked and the node
            // is ultrasonic. In every other case the wave file's own stream is read.
            if (_CBDownSampleView.Checked && dynamicMeasurementNode.IsUltraSonic)
            {
                fs = DoHeterodyne(waveFile);
            }
            else
            {
                fs = waveFile.WaveFileStream;
            }

            // The reader is kept in the field r because ReadWaveFileRaw and ReadWaveFileOptimized
            // read their samples through it. They rely on this method having created it and
            // positioned fs.
            r = new BinaryReader(fs);

            try
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();

                // Each header field is read at its fixed offset in a 44-byte header. The explicit
                // positions make every read independent of the one before it.
                fs.Position = 0; // Jump to the begin of the stream.
                chunk_id = asciiEncoding.GetString(r.ReadBytes(4));

                fs.Position = 4; // Jump to the start of the field.
                float chunk_size = r.ReadInt32();

                fs.Position = 8; // Jump to the start of the field.
                format = asciiEncoding.GetString(r.ReadBytes(4));

                fs.Position = 12; // Jump to the start of the field.
                chunkName = asciiEncoding.GetString(r.ReadBytes(4));

                // Offset 16 holds the size of the format chunk. A size of 16 is the plain layout,
                // while 18 adds a two-byte extension field.
                fs.Position = 16; // Jump to the start of the field.
                chunkLength = r.ReadInt32();
                waveFile.ChunkLength = chunkLength;

                fs.Position = 20; // Jump to the start of the field
                compressionCode = r.ReadInt16();

                fs.Position = 22; // Jump to the start of the field.
                numberOfchannels = r.ReadInt16();

                fs.Position = 24; // Jump to the start of the field.
                _SampleRate = r.ReadInt32();

                fs.Position = 28; // Jump to the start of the field.
                byteRate = r.ReadInt32();

                fs.Position = 32; // Jump to the start of the field.
                blockAlign = r.ReadInt16();

                fs.Position = 34; //lock to the start of the field
                bitsPerSample = r.ReadInt16();

                int x = 0;
                // With an 18-byte format chunk, the data chunk header starts 2 bytes later, and x
                // carries that shift into the length and start-of-data calculations below.
                // Otherwise the reader is already at offset 36, where the data header begins.
                if (chunkLength == 18)
                {
                    fs.Position = 38; //lock to the start of the channel count field
                    x = 2;
                }

                // The data chunk id and its declared length are read here, but the sample count
                // below is derived from the stream length instead.
                string datastring = asciiEncoding.GetString(r.ReadBytes(4));
                float dataLength = (int)r.ReadInt32();
                // The frame count is the number of bytes after the header divided by the bytes per
                // frame. Example: 16-bit stereo with 4044 bytes and x = 0 gives (4044 - 44) / (2 *
                // 2) = 1000 frames.
                realDatalength = (int)((fs.Length - 44 - x) / ((bitsPerSample / 8) * numberOfchannels));
                // A count one higher than the field m_WaveFile's NumberOfSamples is trimmed back
                // to that value. Any other difference is kept.
                if (realDatalength == (m_WaveFile.NumberOfSamples + 1))
                {
                    realDatalength = m_WaveFile.NumberOfSamples.Value;
                }
                //write the byte rate
                avgbytes = _SampleRate * ((bitsPerSample / 8) * numberOfchannels);
                //calculate the seconds
                secs = ((realDatalength * ((bitsPerSample / 8) * numberOfchannels)) / avgbytes);
                // Skips the fixed header plus the x extension bytes, so both readers start at the
                // first sample frame.
                fs.Position = 44;
                fs.Position = fs.Position + x;
                // This is the time step per frame. ReadWaveFileOptimized uses it directly to
                // time-stamp the frames it keeps.
                realPointsec = secs / realDatalength;

                // Without an amplification value, the readers store the raw 16-bit values instead
                // of gain-corrected amplitudes.
                if (m_amplification == null)
                {
                    m_isManual = true;
                }

                // The reader is chosen by the checkbox alone, so a non-ultrasonic file is still
                // down-sampled when the view is checked.
                if (_CBDownSampleView.Checked)
                {
                    ReadWaveFileOptimized(fs, dynamicMeasurementNode, ref minY, ref maxY);
                }
                else
                {
                    ReadWaveFileRaw(fs, dynamicMeasurementNode, ref minY, ref maxY);
                }
            }
            catch (Exception)
            {
                // Errors reach CreateChart unchanged, and the finally block still rewinds the
                // stream.
                throw;
            }
            finally
            {
                // Rewinds the stream after both success and failure, so later users of it start at
                // the beginning.
                fs.Position = 0;
            }
        }
        #endregion

        #region 2.3 ReadWaveFileRaw
        /// <summary>
        /// Reads every frame into one chart point, with the value in MyYData and the time in
        /// MyXData. It stops when the arrays are full or fewer than two bytes remain. dataLength is
        /// set to the full frame count, which CreateChart then uses as the chart's point count.
        /// </summary>
        private void ReadWaveFileRaw(Stream fs, MeasurementNode dynamicMeasurementNode, ref float minY, ref float maxY)
        {
            dataLength = realDatalength;
            pointsec = secs / dataLength;
            int n = 0;
            int i = 0;
            // Both arrays have exactly one slot per frame. If the stream ends early, the remaining
            // slots stay zero.
            MyYData = new float[(int)dataLength];
            MyXData = new double[(int)dataLength];

            while (fs.Position <= fs.Length - 2 && i < MyYData.Length)
            {
                // Every frame is read as one 16-bit sample of the first channel; the samples of
                // any further channels are skipped.
                double x = r.ReadInt16();
                fs.Position += (numberOfchannels - 1) * 2;

                // Times start at one step rather than at zero, so frame i is plotted at (i + 1) *
                // pointsec. n always equals i.
                MyXData[i] = (double)pointsec * n + pointsec;
                if (m_isManual)
                {
                    MyYData[i] = (float)x;
                }
                else
				{
                    // Divide the value to adjust for the gain			
                    // Analog Devices raw values are "automatically" converted to the amplitude. 
					if (dynamicMeasurementNode.IsUltraSonic)
                    {
                        // The gain correction takes the raw value times m_lsbValue, divides it by
                        // 10^(dB/20), and for ultrasonic nodes multiplies by 1,000,000. Example: x
                        // = 1000, m_lsbValue = 1e-6 and 20 dB give 1000 * 1e-6 / 10 = 1e-4, stored
                        // as 100.
                        MyYData[i] =(float)(((Convert.ToDouble(x) * m_lsbValue) / Math.Pow(10, (Convert.ToDouble(m_amplification) / 20)))*1000000);
                    }
                    else
                    {
                        // Non-ultrasonic nodes use the same correction divided by 0.1, which is
                        // ten times the value. With the example above, that is 1e-3.
                        MyYData[i] = (float)(((Convert.ToDouble(x) * m_lsbValue) / Math.Pow(10, (Convert.ToDouble(m_amplification) / 20))) / 0.1);
                    }
				}

                // minY and maxY begin at zero in ReadWaveData, so they track the extremes while
                // always including zero.
                if (MyYData[i] > maxY)
                    maxY = MyYData[i];

                if (MyYData[i] < minY)
                    minY = MyYData[i];

                bool IsLocalMaximalePeakFront = false;
                // Sample i - 1 is checked once sample i is filled, so both its neighbours are set.
                if (i > 2 && i < MyYData.Length - 1)
				{
                    // Because of the bounds above, candidates run from index 2 to MyYData.Length -
                    // 3, so the first two and last two frames are never ranked. A positive
                    // candidate counts when it is strictly above both neighbours. A zero or
                    // negative candidate counts when it is strictly below both, so a flat top or
                    // trough is never reported.
                    if (MyYData[i - 1] > 0)
                    {//positive peak
                        if (MyYData[i - 1]> MyYData[i - 2] && MyYData[i - 1] > MyYData[i])
                        {
                            IsLocalMaximalePeakFront = true;
                        }
                    }
                    else
                    { //negative peak
                        if (MyYData[i - 1]< MyYData[i - 2] && MyYData[i - 1] < MyYData[i])
                        {
                            IsLocalMaximalePeakFront = true;
                        }
                    }
                }

                if(IsLocalMaximalePeakFront)
				{
                    // The previous sample and its time are ranked, not the current one.
                    BuildHighestPeak(MyYData[i - 1], MyXData[i - 1]);
				}

                i += 1;
                n += 1;
            }
        }
        #endregion

        #region 2.4 ReadWaveFileOptimized
        /// <summary>
        /// Down-samples by keeping one frame out of each group of _SampleRate / 8000 frames, which
        /// gives about 8000 chart points per second of audio. The plotted value is the
        /// first-channel sample of the last frame in each group. It is scaled like in
        /// ReadWaveFileRaw and goes through the same min/max and peak checks.
        /// </summary>
        private void ReadWaveFileOptimized(Stream fs, MeasurementNode dynamicMeasurementNode, ref float minY, ref float maxY)
        {
            short MinValue = Int16.MinValue;
            short MaxValue = Int16.MaxValue;
            // This is integer division: 192000 Hz gives groups of 24 and 44100 Hz gives 5. Rates
            // below 8000 give 0, which is raised to 1 below, so every frame is kept.
            int maxCountPerSample = _SampleRate / 8000;

            if (maxCountPerSample < 1)
            {
                maxCountPerSample = 1;
            }

            int indexOnRawFile = 0;
            int indexOnOptimizedChart = 0;

            // Example: 100 frames in groups of 24 give 4 points, taken at raw indices 23, 47, 71
            // and 95. The last 4 frames are read but not plotted.
            dataLength = realDatalength / maxCountPerSample;
            pointsec = secs / dataLength;

            MyYData = new float[(int)dataLength];
            MyXData = new double[(int)dataLength];

            // The loop runs over raw frames, not chart points. indexOnOptimizedChart only advances
            // at the end of a full group, so it stays below dataLength.
            while (fs.Position <= fs.Length - 2 && indexOnRawFile < realDatalength)
            {
                short x = r.ReadInt16();
                fs.Position += (numberOfchannels - 1) * 2;

                if ((indexOnRawFile + 1) % maxCountPerSample != 0)
                {
                    if (x > MinValue)
                    {
                        MinValue = x;
                    }
                    
                    if (x < MaxValue)
                    {
                        MaxValue = x;
                    }
                }
                else
                {
                    // The time uses the raw frame index and realPointsec, so each point sits at
                    // the real time of the kept frame. For example, raw index 23 is plotted at 24
                    // * realPointsec.
                    MyXData[indexOnOptimizedChart] = (double)realPointsec * indexOnRawFile + realPointsec;
                    
                    double highestPeak = x;
                    
                    if (m_isManual)
                    {
                        MyYData[indexOnOptimizedChart] = (float)highestPeak;
                    }
                    else
                    {
                        // Divide the value to adjust for the gain
                        // Analog Devices raw values are "automatically" converted to the amplitude. 
						if (dynamicMeasurementNode.IsUltraSonic)
						{
                            // Uses the same gain formula as ReadWaveFileRaw: ultrasonic values are
                            // multiplied by 1,000,000 and others divided by 0.1.
                            MyYData[indexOnOptimizedChart] = (float)(((Convert.ToDouble(highestPeak) * m_lsbValue) / Math.Pow(10, (Convert.ToDouble(m_amplification) / 20)))*1000000);
                        }
						else
						{//andere plugins
                            MyYData[indexOnOptimizedChart] = (float)(((Convert.ToDouble(highestPeak) * m_lsbValue) / Math.Pow(10, (Convert.ToDouble(m_amplification) / 20))) / 0.1);
                        }
                    }

                    if (MyYData[indexOnOptimizedChart] > maxY)
                        maxY = MyYData[indexOnOptimizedChart];

                    if (MyYData[indexOnOptimizedChart] < minY)
                        minY = MyYData[indexOnOptimizedChart];

                    bool IsLocalMaximalePeakFront = false;
                    // Peak checks compare neighbouring chart points, not raw frames, so only
                    // extremes that survive down-sampling get ranked. Candidates run from point 2
                    // to MyYData.Length - 3.
                    if (indexOnOptimizedChart > 2 && indexOnOptimizedChart < MyYData.Length - 1)
					{
                        if (MyYData[indexOnOptimizedChart - 1] > 0)
                        {//positive peak
                            if (MyYData[indexOnOptimizedChart - 1] > MyYData[indexOnOptimizedChart - 2] && MyYData[indexOnOptimizedChart - 1] > MyYData[indexOnOptimizedChart])
                            {
                                IsLocalMaximalePeakFront = true;
                            }
                        }
                        else
                        { //negative peak
                            if (MyYData[indexOnOptimizedChart - 1] < MyYData[indexOnOptimizedChart - 2] && MyYData[indexOnOptimizedChart - 1] < MyYData[indexOnOptimizedChart])
                            {
                                IsLocalMaximalePeakFront = true;
                            }
                        }
                    }

                    if (IsLocalMaximalePeakFront)
                    {
                        BuildHighestPeak(MyYData[indexOnOptimizedChart - 1], MyXData[indexOnOptimizedChart - 1]);
                    }

                    indexOnOptimizedChart += 1;
                    MinValue = Int16.MinValue;
                    MaxValue = Int16.MaxValue;
                }

                indexOnRawFile += 1;
            }
        }
        #endregion

        #region 2.5 ResetHighestPeak
        /// <summary>
        /// Clears both peak tables to (0,0) points, which BuildHighestPeak treats as empty slots,
        /// and resets m_highestPeakIndex. ReadWaveData calls it before any samples are read.
        /// </summary>
        private void ResetHighestPeak()
        {
            m_highestPeakIndex = 0;
            for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
            {
                m_highestPeaksInAllSamplesArray[i] = new PointF(0f, 0f);
            }

            for (int i = 0; i < m_highestPeaksInPositiveSamplesArray.Count(); i++)
            {
                m_highestPeaksInPositiveSamplesArray[i] = new PointF(0f, 0f);
            }
        }
        #endregion
        #endregion

        #region 3 Public methods

        #region 3.1 CreateChart

        /// <summary>
        /// Rebuilds the chart for one wave file. It resets the control, reads the samples, loads
        /// them with the peak markers and the Y scale, applies the cursor, zoom, annotation and
        /// menu settings, and then queues the repaint and HideLoading.
        /// </summary>
        public void CreateChart(WaveFile waveFile, MeasurementNode dynamicMeasurementNode, bool withRawValues)
        {
            // Any exception, including header errors rethrown by ReadWaveData, is swallowed by the
            // last catch, which still queues HideLoading.
            try
            {
                m_timeSpend = DateTime.Now;
                float minY = 0.0f;
                float maxY = 0.0f;

                // A null chart returns before anything else, and in that case HideLoading is not
                // queued.
                if (pesgo1 == null)
                {
                    return;
                }

                if (!pesgo1.IsDisposed)
                {
                    // Reset and Reinitialize run through Invoke on the thread that owns pesgo1,
                    // and the call blocks until they finish.
                    pesgo1.Invoke(new MethodInvoker(() =>
                    {
                        pesgo1.PeFunction.Reset();
                        pesgo1.PeFunction.Reinitialize();
                    }));
                }

                pesgo1.PeConfigure.PrepareImages = true;

                CreateSimpleSGraph();
                AddCustomMenu();

                // This call must come before the point count and data transfer below, because it
                // sets dataLength, MyXData, MyYData, minY, maxY and the peak tables.
                ReadWaveData(waveFile, dynamicMeasurementNode, ref minY, ref maxY);

                pesgo1.PeData.Subsets = 1;
                pesgo1.PeData.Points = (int)(dataLength);
                ShowHighestPeakValues(radbtn_allValues.Checked);

                // m_highestPeakIndex records the counter value of the first peak marker. Each
                // marker, labelled #1, #2 and so on, then takes the next counter value.
                m_highestPeakIndex = m_vertLinesCounter;
                for (int i = 0; i < m_highestPeaksArray.Count(); i++)
                {
                    DrawHighPeakAnnotation("#" + (i + 1).ToString(), m_highestPeaksArray[i].X, m_highestPeaksArray[i].Y, m_vertLinesCounter);
                    m_vertLinesCounter += 1;
                }

                pesgo1.PeData.UsingXDataii = true;

                pesgo1.PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                // Both limits are scaled by 1.25 for headroom. Since minY <= 0 <= maxY, both move
                // outward. Example: maxY 80 and minY -60 give 100 and -75.
                pesgo1.PeGrid.Configure.ManualMaxY = maxY * 1.25;
                pesgo1.PeGrid.Configure.ManualMinY = minY * 1.25;
                // Hands the time and amplitude arrays to the chart object directly, with
                // dataLength values each.
                Gigasoft.ProEssentials.Api.PEvsetW(this.pesgo1.PeSpecial.HObject, 3013, MyXData, (int)dataLength);
                Gigasoft.ProEssentials.Api.PEvsetW(this.pesgo1.PeSpecial.HObject, 2140, MyYData, (int)dataLength);

                pesgo1.PeString.SubsetLabels[0] = m_Measurement.MeasuredDateTime.ToString();

                // The cursor starts at the middle point. For example, 4000 points put it on point
                // 2000.
                pesgo1.PeUserInterface.Cursor.Point =(int) dataLength / 2;
                pesgo1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.DataCross;
                pesgo1.PeUserInterface.Cursor.MouseCursorControl = true;
                pesgo1.PeUserInterface.HotSpot.Data = true;
                pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = Gigasoft.ProEssentials.Enums.AnnotationHotSpot.AllowDefaultInteraction;
                pesgo1.PeUserInterface.HotSpot.GraphAnnotation = Gigasoft.ProEssentials.Enums.AnnotationHotSpot.AllowDefaultInteraction;
                pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                pesgo1.PeUserInterface.Scrollbar.MouseWheelFunction = Gigasoft.ProEssentials.Enums.MouseWheelFunction.XVertZoomSmooth;
                pesgo1.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.Horizontal;
                pesgo1.PeUserInterface.Scrollbar.MouseWheelZoomSmoothness = 5;
                pesgo1.PeUserInterface.Scrollbar.PinchZoomSmoothness = 2;
                pesgo1.PePlot.Option.BarGlassEffect = true;
                pesgo1.PePlot.ZoomWindow.Show = true;
                pesgo1.PeAnnotation.Line.XAxisZoomWindow[0] = Gigasoft.ProEssentials.Enums.AnnotationZoomWindow.AllowZoomWindowAndScroll;
                pesgo1.PePlot.ZoomWindow.ShowAnnotations = true;
                pesgo1.PePlot.Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Line;
                pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;
                pesgo1.PeUserInterface.Dialog.PlotCustomization = false;
                pesgo1.PeUserInterface.Cursor.PromptTracking = true;
                pesgo1.PeUserInterface.Cursor.PromptStyle = Gigasoft.ProEssentials.Enums.CursorPromptStyle.XYValues;
                pesgo1.PeUserInterface.Cursor.PromptLocation = Gigasoft.ProEssentials.Enums.CursorPromptLocation.Text;
                pesgo1.PeData.SpeedBoost = 1;
                pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;
                pesgo1.PeColor.BitmapGradientMode = false;
                pesgo1.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.LightInset;
                pesgo1.PeUserInterface.Allow.FocalRect = false;
                pesgo1.PeConfigure.PrepareImages = true;
                pesgo1.PeConfigure.CacheBmp = true;
                pesgo1.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.Rubberband;
                pesgo1.PeData.AutoScaleData = false;
                pesgo1.PePlot.SubsetLineTypes[0] = Gigasoft.ProEssentials.Enums.LineType.ThinSolid;
                pesgo1.PePlot.Option.LineShadows = false;
                pesgo1.PeGrid.Option.CustomGridNumbersX = true;

                pesgo1.PeAnnotation.Show = true;
                pesgo1.PeAnnotation.Table.Working = 0;
                pesgo1.PeAnnotation.Table.Rows = 2;
                pesgo1.PeAnnotation.Table.Columns = 1;
                pesgo1.PeAnnotation.Table.Type[0, 0] = Gigasoft.ProEssentials.Enums.LegendAnnotationType.String;

                // The single annotation table cell acts as a play/stop button. It shows a red
                // "Stop" while a song plays and a green "Play" otherwise, and the HotSpot set
                // below makes the cell respond to clicks.
                if (isPlayingSong)
                {
                    pesgo1.PeAnnotation.Table.Text[0, 0] = " ";
                    pesgo1.PeAnnotation.Table.Text[0, 0] = "      Stop";
                    pesgo1.PeAnnotation.Table.Color[0, 0] = System.Drawing.Color.FromArgb(255, 255, 0, 0);

                }
                else
                {
                    pesgo1.PeAnnotation.Table.Text[0, 0] = " ";
                    pesgo1.PeAnnotation.Table.Text[0, 0] = "      Play";
                    pesgo1.PeAnnotation.Table.Color[0, 0] = System.Drawing.Color.FromArgb(255, 50, 205, 50);

                }

                pesgo1.PeAnnotation.Table.HotSpot[0, 0] = true;
                pesgo1.PeAnnotation.Table.Show = true;
                pesgo1.PeAnnotation.Table.Location = Gigasoft.ProEssentials.Enums.SGraphTALocation.RightTop;
                pesgo1.PeAnnotation.Table.AxisLocation = Gigasoft.ProEssentials.Enums.SGraphTAAxisLocation.X1Axis;
                pesgo1.PeAnnotation.Table.X = 70;
                pesgo1.PeAnnotation.Table.Y = 0;
                pesgo1.PeAnnotation.Table.AxisLocation = Gigasoft.ProEssentials.Enums.SGraphTAAxisLocation.X1Axis;
                pesgo1.PeAnnotation.Table.BackColor = Color.Empty;

                pesgo1.PeAnnotation.Table.HeaderRows = 0;
                pesgo1.PeAnnotation.Table.HeaderColumn = false;
                pesgo1.PeAnnotation.Table.Border = Gigasoft.ProEssentials.Enums.TABorder.DropShadow;
                pesgo1.PeAnnotation.Table.TextSize = 105;
                pesgo1.PeData.NullDataValue = -999999;
                ShowSavedCursors();

                pesgo1.PeAnnotation.Graph.Show = true;
                pesgo1.PeData.Filter2D = Gigasoft.ProEssentials.Enums.Filter2D.Filter5;
                pesgo1.PeConfigure.Composite2D3D = Gigasoft.ProEssentials.Enums.Composite2D3D.Composite2D;
                pesgo1.PeFunction.Force3dxNewColors = true;
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;
                pesgo1.PeConfigure.BorderTypes = Gigasoft.ProEssentials.Enums.TABorder.SingleLine;
                pesgo1.PeUserInterface.Menu.ViewingStyle = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.BorderType = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.FontSize = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.DataPrecision = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.DataShadow = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.GridBold = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.GridInFront = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.GridLine = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.GridBands = Gigasoft.ProEssentials.Enums.MenuControl.Hide;
                pesgo1.PeUserInterface.Menu.CustomizeDialog = Gigasoft.ProEssentials.Enums.MenuControl.Hide;

                // The label follows the same ultrasonic split as the scaling in the readers.
                // Values multiplied by 1,000,000 get the resource label, and values divided by 0.1
                // are labelled g.
                if (dynamicMeasurementNode.IsUltraSonic)
                {
                    pesgo1.PeString.YAxisLabel = _ResManager.GetString("String23", BLShared.CurrentUICulture);
                }
                else
                {
                    pesgo1.PeString.YAxisLabel = "g";
                }
                pesgo1.PeFunction.Force3dxNewColors = true;
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;

                double SecondsFromBeginning = DateTime.Now.Subtract(m_timeSpend).TotalSeconds;

                // Failures of the image rebuild are ignored, so the refresh and HideLoading below
                // are still queued.
                try
                {
                    if (!pesgo1.IsDisposed)
                    {
                        pesgo1.Invoke(new MethodInvoker(() =>
                        {
                            pesgo1.PeFunction.ReinitializeResetImage();
                        }));
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    if (!pesgo1.IsDisposed)
                    {
                        // BeginInvoke queues both calls on the panel's thread without waiting.
                        // They run in this order, so the loading indicator is hidden after the
                        // repaint request.
                        this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));
                        this.BeginInvoke(new MethodInvoker(HideLoading));
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
                // After any failure earlier in the method, HideLoading is still queued so the
                // loading state does not stay visible. Errors raised while queueing it are ignored
                // as well.
                try
                {
                    if (pesgo1 != null && !pesgo1.IsDisposed)
                    {
                        this.BeginInvoke(new MethodInvoker(HideLoading));
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
