/*
 * Finishes drags of vertical lines on the pesgo1 chart and plays the loaded recording, shifting
 * ultrasonic content down before output when needed. On mouse-up, a dragged line is snapped to the
 * nearer of the two data X values around it, and the tag in its XAxisText picks the periodic pair,
 * a numbered marker or the delta pair; gap fields are updated before MovePeriodicCursors or
 * MoveDeltaCursors repositions the companion lines. A click on table annotation 0 calls
 * PlayOrStop, which builds waveOut, runs DoHeterodyne for ultrasonic nodes above 32000 samples per
 * second, and switches the button text, colour and zoom mode. DoHeterodyne and ProcessWaveFile
 * share one pipeline: skip the 44-byte header, read 16-bit samples, multiply by a mixing signal,
 * run a four-section IIR filter whose coefficients and cleared history come from a Load_coeff
 * loader called first, keep every samplesToSkip-th sample, and wrap the result in a new mono PCM
 * WAV header in a MemoryStream.
 */
using System;
using System.Collections.Generic; //list
using System.Drawing;
using System.IO; //streams

using System.Windows.Forms;

using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;



using UltraWave_Suite.Properties;
using UltraWave_Suite.Measurement;

using NAudio.Wave;

using GARRALIA.SharedClasses;


namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel : UserControl
    {
        private void pesgo1_MouseUp(object sender, MouseEventArgs e)
        {
            // Both calls are queued with BeginInvoke, so they run on the UI thread after this
            // handler returns, once the annotation changes below are made.
            this.BeginInvoke(new MethodInvoker(m_lifeTileViewForm.TurnOnFormLevelDoubleBuffering));
            this.BeginInvoke(new MethodInvoker(m_lifeTileViewForm.Refresh));
            // vertical line drag options
            if (vertLineDragging)
            {
                // These constants are used only as the selector argument of PEvgetcellW:
                // exactDataX for the X values used in snapping, exactDataY for the marker's Y
                // value.
                const int exactDataX = 3013;
                const int exactDataY = 2140;
                double pos1 = 0f, pos2 = 0f;
                float coef = 0f;
                // Index of the data point at or left of a line, from (int)(x / pointsec) with
                // uniform spacing pointsec; e.g. x 0.0123 and pointsec 0.001 give 12, so points 12
                // and 13 are read as the two candidates.
                int posIndex;
                // The tag in the dragged line's text picks the cursor family; a line carrying none
                // of the three tags only gets the chart refresh and flag reset below.
                if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HP")) //periodicity coefficient
                {
                    // In this branch the second line of the periodic pair is snapped, which need
                    // not be the dragged line nDragIndexA.
                    posIndex = (int)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] / pointsec);

                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex, ref pos1);
                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex + 1, ref pos2);

                    // Snaps to the nearer neighbour, with an exact tie going to pos2. Example:
                    // line at 0.0123, pos1 0.012, pos2 0.013 gives 0.0003 < 0.0007, so the line
                    // lands on 0.012.
                    if ((pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - pos1) < (pos2 - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1]))  // if close to pos1
                        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = pos1;
                    else  // else (if close to pos2)
                        pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = pos2;
     
                    // The text after the three-character tag must be an integer, e.g. "|HP3" gives
                    // 3; any other suffix makes Convert.ToInt32 throw FormatException.
                    m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3)); // remove the first 3 characters

                    // Coefficient 1 means the pair spans one period, so the first line is snapped
                    // too and the gap is their plain distance.
                    if (m_periodicGapCoef == 1)
                    {
 
                        posIndex = (int)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] / pointsec);

                        Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex, ref pos1);
                        Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex + 1, ref pos2);

                        if ((pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] - pos1) < (pos2 - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]))  // if close to pos1
                            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = pos1;
                        else  // else (if close to pos2)
                            pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = pos2;

                        // Gap is the distance between the two snapped lines, e.g. 1.5 minus 1.0
                        // gives 0.5, which MovePeriodicCursors then applies.
                        m_periodicGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);

                        MovePeriodicCursors();
  
                    }
                    else if (m_periodicGapCoef != 1)
                    {
                        // The coefficient is re-read from the pair's second line, so the value
                        // parsed from the dragged line only chose this branch.
                        m_periodicGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[m_periodicOneIndex + 1].Substring(3)); // remove the first 3 characters
                        // Only a coefficient above 1 with the dragged line right of the first
                        // periodic line changes the gap; otherwise only the snap above has taken
                        // effect.
                        if ((m_periodicGapCoef > 1) && (pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] > pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])) //coeficient can't be zero
                        {
                            m_periodicGapCoef--;

                            // The span is divided by the decremented coefficient: "|HP3" with
                            // lines at 1.0 and 1.5 gives coefficient 2 and a gap of 0.25.
                            m_periodicGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]) / m_periodicGapCoef;

                            MovePeriodicCursors();
                        }
                    }
                }
                else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HM")) //markers
                {
                    // Holds the snapped point's X and Y, written into m_markersCoord below.
                    PointF markerCoord = new PointF();

                    posIndex = (int)(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] / pointsec);

                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex, ref pos1);
                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex + 1, ref pos2);
                    if ((pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] - pos1) < (pos2 - pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]))  // if close to pos1
                    {
                        pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = pos1;

                        markerCoord.X = (float)pos1;
                        // Y is read at the same index as the chosen X, so the stored point lies on
                        // the data.
                        Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataY, posIndex, ref coef);
                        markerCoord.Y = (float)coef;
                    }
                    else  // else (if close to pos2)
                    {
                        pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] = pos2;

                        markerCoord.X = (float)pos2;
                        Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataY, posIndex + 1, ref coef);
                        markerCoord.Y = (float)coef;
                    }

                    // A tag such as "|HM2" gives 2.
                    int cursorIndex = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3, 1));  // remove the first 3 characters, and take only one number because marker count is between 0 and maximum 9
                    // The marker's own entry is updated.
                    if (cursorIndex <= m_markersCoord.Count)
                        m_markersCoord[cursorIndex - 1] = markerCoord;
                    else
                        m_markersCoord.Add(markerCoord);
                    // Only markers 1 to 3 have text boxes; for other numbers only m_markersCoord
                    // changes. X is shown with up to three decimals, and Y, taken from GetYValue
                    // at the snapped X, with up to two.
                    switch (cursorIndex)
                    {
                        case 1:
                            textBox_marker1_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
                            label_marker1_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.##");
                            break;
                        case 2:
                            textBox_marker2_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
                            label_marker2_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.##");
                            break;
                        case 3:
                            textBox_marker3_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[nDragIndexA].ToString("0.###");
                            label_marker3_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[nDragIndexA]).ToString("0.##");
                            break;
                    }
                }
                else if (pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Contains("|HD")) //delta cursors
                {
                    // As in the periodic branch, the second line of the delta pair is snapped
                    // first.
                    posIndex = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] / pointsec);

                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex, ref pos1);
                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex + 1, ref pos2);

                   if ((pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pos1) < (pos2 - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1]))  // if close to pos1
                            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = pos1;
                    else  // else (if close to pos2)
                            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = pos2;
                
                    // Unlike the periodic branch, the coefficient comes from the dragged line's
                    // own text and is not re-read from the pair.
                    m_deltaGapCoef = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[nDragIndexA].Substring(3)); // remove the first 3 characters

                    if (m_deltaGapCoef > 1)
                    {
                        // A coefficient above 1 changes the gap only when the dragged line is
                        // right of the first delta line; e.g. "|HD4" with lines at 2.0 and 2.6
                        // gives coefficient 3 and a gap of 0.2.
                        if (pesgo1.PeAnnotation.Line.XAxis[nDragIndexA] > pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) //coeficient can't be zero
                        {
                            m_deltaGapCoef--;

                            m_deltaGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;

                            MoveDeltaCursors();
                        }
                    }
                    else // if delta coeff = 1  (minimum val allowed)
                    {
                        // At coefficient 1 or below the first delta line is snapped as well, and
                        // the gap is the distance divided by that coefficient, which for 1 is the
                        // plain distance.
                        posIndex = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] / pointsec);

                        Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex, ref pos1);
                        Api.PEvgetcellW(pesgo1.PeSpecial.HObject, exactDataX, posIndex + 1, ref pos2);

                        if ((pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] - pos1) < (pos2 - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]))  // if close to pos1
                            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = pos1;
                        else  // else (if close to pos2)
                            pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = pos2;

                        m_deltaGap = (float)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) / m_deltaGapCoef;

                        MoveDeltaCursors();
                    }
                }
                ((FunctionItems)pesgo1.PeFunction).ReinitializeResetImage();
                pesgo1.Refresh();

                // Clearing the flag ends this drag, so later mouse-ups skip the snapping until the
                // flag is set again.
                vertLineDragging = false;
            }
            // annotation drag options
            if (annotationDragging)
            {
                // An annotation drag needs no follow-up here beyond clearing its flag.
                annotationDragging = false;
            }

        }

        /// <summary>
        /// Table 0 holds the Play/Stop button; clicks on any other table are ignored.
        /// </summary>
        private void pesgo1_PeTableAnnotation(object sender, TableAnnotationEventArgs e)  //this event occurs only if the annotations have a mode "clickable"
        {
            if (e.WorkingTable == 0) //Play button starts/stops song
            {
                PlayOrStop();
            }
        }

        /// <summary>
        /// Toggles on isPlayingSong: when stopped it builds output and plays from the start of the
        /// file, when playing it stops and rewinds; either way it ends with a chart redraw unless
        /// the control is disposed.
        /// </summary>
        private void PlayOrStop()
        {
            if (isPlayingSong == false)
            {
                // With no file loaded a Play click does nothing except the redraw at the end.
                if (m_WaveFile != null)
                {
                    // The played-sample count restarts at 0 for this run.
                    nbSamplesPlayed = 0;

                    ((TableAnnotationItems)pesgo1.PeAnnotation.Table).Text[0, 0] = "      Stop"; // text
                    ((TableAnnotationItems)pesgo1.PeAnnotation.Table).Color[0, 0] = Color.FromArgb(255, 255, 0, 0); // red

                    // Zooming is off while playing and is set back to horizontal on stop.
                    pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.None;

                    // An unavailable output plugin ends the attempt with a message before any
                    // waveOut is created or reused.
                    if (SelectedOutputDevicePlugin.IsAvailable == false)
                    {
                        MessageBox.Show("The selected output driver is not available on this system");
                        return;
                    }

                    // An existing waveOut that is still playing is left alone, and a paused one
                    // resumes where it stopped without rebuilding the stream.
                    if (waveOut != null)
                    {
                        if (waveOut.PlaybackState == PlaybackState.Playing)
                        {
                            return;
                        }
                        else if (waveOut.PlaybackState == PlaybackState.Paused)
                        {
                            waveOut.Play();
                            return;
                        }
                    }

                    // Assigned only inside the try below; every failure path returns, so it always
                    // holds a stream when Init uses it.
                    ISampleProvider inputStream;

                    try
                    {
                        // A new output is created for each fresh start; a failure shows the
                        // message and returns before the file is read.
                        CreateWaveOut();
                    }
                    catch (Exception driverCreateException) // this should not happen 
                    {
                        MessageBox.Show(String.Format("{0}", driverCreateException.Message));
                        return;
                    }

                    try
                    {
                        // Rewinds to byte 0 because DoHeterodyne and CreateInputStream read from
                        // the start, and an earlier run may have left the position at the end.
                        m_WaveFile.WaveFileStream.Position = 0;

                        // Only ultrasonic nodes above 32000 samples per second are mixed down; all
                        // others play the file as recorded, and DoHeterodyne itself returns the
                        // original stream for rates it has no filter for.
                        if (m_dynamicMeasurementNode.IsUltraSonic && m_WaveFile.SampleRate > 32000)
                        {
                            m_streamProcessed = DoHeterodyne(m_WaveFile);

                            // The processed stream is kept in m_streamProcessed; the path argument
                            // is the file name inside the "wav files" folder under the
                            // application's start-up path.
                            inputStream = CreateInputStream(m_streamProcessed, Application.StartupPath + "\\wav files\\" + m_WaveFile.WaveFileName); 
                        }
                        else
                            inputStream = CreateInputStream(m_WaveFile.WaveFileStream, Application.StartupPath + "\\wav files\\" + m_WaveFile.WaveFileName);
                    }
                    catch (Exception createException)
                    {
                        // Errors while mixing or opening the stream show a message and return
                        // before the delegate or waveOut.Init is touched.
                        MessageBox.Show(String.Format("{0}", createException.Message), "Error Loading File");
                        return;
                    }

                    try
                    {
                        // CursorReposition is added to m_CursorRepositionDelegate before Init, so
                        // it is in the invocation list when playback starts.
                        m_CursorRepositionDelegate += new CursorRepositionDelegate(CursorReposition);
                        waveOut.Init(inputStream, m_CursorRepositionDelegate, false);
                    }
                    catch (Exception initException) // this happens! when the USB Key is not plugged in. that s the main difference : no error takes place if the waveOut object was previously initialized with the USB Key plugged in.
                    {

                        MessageBox.Show(String.Format("{0}", initException.Message), "Error Initializing Output");
                        return;
                    }

                    // Volume is set to 1 and isPlayingSong raised only after every step above
                    // succeeded, so any early return leaves the flag false and the next click
                    // tries to start again.
                    setVolumeDelegate.Invoke(1);
                    isPlayingSong = true;
                    waveOut.Play();
                }
            }
            else
            {
                // Stops output, then rewinds the file so the next Play begins at sample 0.
                StopPlayback();
                m_WaveFile.WaveFileStream.Position = 0;

                ((TableAnnotationItems)pesgo1.PeAnnotation.Table).Text[0, 0] = "      Play"; // text
                ((TableAnnotationItems)pesgo1.PeAnnotation.Table).Color[0, 0] = Color.FromArgb(255, 50, 205, 50); // green

                pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
            }

            // The refresh is queued with BeginInvoke while the reinitialize, image reset and
            // invalidate run at once; none of this runs on a disposed control.
            if (this.IsDisposed == false)
            {
                this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));
                pesgo1.PeFunction.PartialReinitialize();
                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Invalidate();
            }


        }

        /// <summary>
        /// Builds a new mono WAV stream from the file: above 32000 samples per second each sample
        /// is mixed with GetMixerSignal's values, filtered, scaled and decimated to SampleRate /
        /// samplesToSkip; at 32000 or below every sample is only scaled by amplifValue. A file
        /// without a stream gives null.
        /// </summary>
        private Stream ProcessWaveFile(WaveFile wavefile)
        {
            var stream = wavefile.WaveFileStream;
            if (stream == null) return null;

            // The reader is left undisposed; disposing a BinaryReader would also close
            // WaveFileStream.
            var reader = new BinaryReader(stream);

            Stream streamProcessed = new MemoryStream();
            BinaryWriter writerProcessed = new BinaryWriter(streamProcessed);

            int SampleRate = Convert.ToInt32(wavefile.SampleRate);

            // Mixing frequency comes from MixerFrequency; any measurement that is not an
            // AcceleroDynamicMeasurement is cast to ExtendedMeasurement, so a third type throws
            // InvalidCastException.
            int mixing = 0;
            if (m_Measurement is AcceleroDynamicMeasurement)
            {
                mixing = Convert.ToInt32(((AcceleroDynamicMeasurement)(m_Measurement)).MixerFrequency);
            }
            else
            {
                mixing = Convert.ToInt32(((ExtendedMeasurement)(m_Measurement)).MixerFrequency);
            }

            // Decimation step by integer division: 64000 gives 2, 128000 gives 4, 256000 gives 8,
            // each ending at 32000 samples per second; 48000 gives 1.
            int samplesToSkip = 1;
            if (SampleRate > 32000)
                samplesToSkip = SampleRate / 32000;

            // Four-entry arrays, one slot per filter section; a00, a10, a20 and b00 carry the
            // filter history between IIRFilterBiquadForm1 calls.
            double[] a00 = new double[4];
            double[] a10 = new double[4];
            double[] a20 = new double[4];
            double[] b00 = new double[4];
            double[] a0 = new double[4];
            double[] a1 = new double[4];
            double[] a2 = new double[4];
            double[] b0 = new double[4];
            double[] b1 = new double[4];
            double[] b2 = new double[4];
            // Only 64000, 128000 and 256000 load coefficients; 32000 and any other rate leave
            // every array at zero.
            switch (SampleRate)
            {
                case 64000:
                    Load_coeff_iir_600Hz_to_2k6_64000sps(ref a0, ref a1, ref a2, ref b0, ref b1, ref b2, ref a00, ref a10, ref a20, ref b00);
                    break;
                case 128000:
                    Load_coeff_iir_600Hz_to_2k6_128000sps(ref a0, ref a1, ref a2, ref b0, ref b1, ref b2, ref a00, ref a10, ref a20, ref b00);
                    break;
                case 256000:
                    Load_coeff_iir_600Hz_to_2k6_256000sps(ref a0, ref a1, ref a2, ref b0, ref b1, ref b2, ref a00, ref a10, ref a20, ref b00);
                    break;
                case 32000:
                    break;
            }

            // Skips a 44-byte header, the size of a plain PCM WAV header with no extra chunks;
            // everything after it is treated as sample data.
            stream.Position = 44;
            int length = (int)(stream.Length - 44);

            // Sample count is data bytes over bytes per sample, e.g. 512000 bytes at 16 bits give
            // 256000 samples; each is then read as Int16.
            int nbSample = Convert.ToInt32(length / (wavefile.BitsPerSample / 8)); //in other cases also conv in int
            int currentSampleIndex = 0;
            double amplifValue = 1;
            // The gain in dB is parsed from ultraLabel_indicator1_value's text, so non-numeric
            // text throws FormatException; values above 100 are capped.
            double requiredAmplification = Convert.ToDouble(ultraLabel_indicator1_value.Text);

            if (requiredAmplification > 100)
                requiredAmplification = 100;

            // dB to linear gain: 20 dB gives 10, 6 dB about 2.
            double multFactor = Math.Pow(10, requiredAmplification / 20.0); //inverse transform of dbtogain

            //Amplification reglable manuellement  15/02/18
            amplifValue = (int)requiredAmplification; 
            // For ultrasonic nodes the factor follows the log of the gain: 20 dB gives multFactor
            // 10, ln 10 about 2.303, and 0.7893 * 2.303 + 0.9254 about 2.743; other nodes use a
            // fixed 6.
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                amplifValue = 0.7893 * Math.Log(multFactor) + 0.9254;
            }
            else
            {
                amplifValue = 6; //95.5/16 = 6 car 16 bits (95.5) par pas de 6 => 1 bit
            }

            double multplicationFactor = Math.Pow(10, Convert.ToDouble(m_amplification) / 20.0);

            // yy0 and yy1 record the largest value seen before and after scaling.
            double yy0 = 0;
            double yy1 = 0;
            List<float> heterodyningSignal = null;

            if (SampleRate > 32000)
            {
                // The mixing values are built once for the whole file, one per input sample, and
                // indexed by currentSampleIndex.
                var mixingSignal = GetMixerSignal(nbSample, Convert.ToInt32(wavefile.SampleRate), mixing);
                heterodyningSignal = mixingSignal;
            }

            while (currentSampleIndex < nbSample)  //duree =Raw_length/sampl_rate
            {
                double data = (double)(reader.ReadInt16());

                if (SampleRate > 32000)
                {
                    // The product of mixing value and sample is cut to short before filtering.
                    float HetSignal = (short)((heterodyningSignal[currentSampleIndex]) * data);

                    // Every input sample goes through the filter, even ones dropped below, so the
                    // filter history stays continuous at the full input rate.
                    double HetVal = IIRFilterBiquadForm1(
                        HetSignal, a0, a1, a2, b0, b1, b2, ref a00, ref a10, ref a20, ref b00);

                    // Keeps samples 0, n, 2n and so on, where n is samplesToSkip, e.g. every 8th
                    // at 256000 for 32000 output.
                    if ((currentSampleIndex % samplesToSkip) == 0) //filling hole
                    {
                        if (HetVal > yy0)
                            yy0 = HetVal;

                        double test = (double)(HetVal * amplifValue);
                        if (test > yy1)
                            yy1 = test;

                        // Scaled values are cast to short, so the data written is 16-bit whatever
                        // BitsPerSample says.
                        writerProcessed.Write((short)test);
                    }
                }
                else
                {
                    if (data > yy0)
                        yy0 = data;

                    double test = (double)(data * amplifValue);
                    if (test > yy1)
                        yy1 = test;

                    writerProcessed.Write((short)test);
                }

                currentSampleIndex++;
            }

            //export stream to byte array 
            byte[] buffer = new byte[streamProcessed.Length];
            // Rewound before copying, since the writer left the position at the end.
            streamProcessed.Position = 0;
            streamProcessed.Read(buffer, 0, (int)streamProcessed.Length);
            //put byte array to MemoryStream, add WAV header:
            Stream strm = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(strm);
            // Standard WAV layout follows: RIFF and WAVE tags, a 16-byte fmt chunk with format 1
            // (PCM), one channel, the decimated rate, byte rate, block align and bits per sample,
            // then the data chunk with its byte length.
            writer.Write(new char[] { 'R', 'I', 'F', 'F' });
            writer.Write((buffer.Length + 44));
            writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            // Sample rate after decimation, e.g. 256000 / 8 = 32000.
            writer.Write(Convert.ToInt32((wavefile.SampleRate / samplesToSkip)));
            // Byte rate is rate times bytes per sample times one channel, e.g. 32000 * 2 = 64000.
            writer.Write((((wavefile.SampleRate / samplesToSkip) * (wavefile.BitsPerSample / 8) * 1)).Value);
            writer.Write((short)(wavefile.BitsPerSample / 8));
            writer.Write((short)(wavefile.BitsPerSample));
            writer.Write(new char[] { 'd', 'a', 't', 'a' });
            writer.Write(buffer.Length); // length of WAV file subchunk

            strm.Write(buffer, 0, buffer.Length);

            // Returned at position 0 so a reader starts at the RIFF tag.
            strm.Position = 0;
            return strm;
        }

        /// <summary>
        /// Mixes the recording with a sine at the measurement's resonant frequency, filters, keeps
        /// every samplesToSkip-th sample and returns a new 16-bit mono WAV stream at 32000 samples
        /// per second for 64000, 128000 and 256000 inputs; other rates get the original stream
        /// rewound, and a null stream gives null.
        /// </summary>
        private Stream DoHeterodyne(WaveFile wavefile)
        {
            var stream = wavefile.WaveFileStream;
            if (stream == null) return null;

            var reader = new BinaryReader(stream);

            Stream streamProcessed = new MemoryStream();
            BinaryWriter writerProcessed = new BinaryWriter(streamProcessed);

            int SampleRate = Convert.ToInt32(wavefile.SampleRate);

            // 38800 Hz is the fallback when ResonantFrequency is 0.
            int mixing = 38800;
            // The mixing frequency is ResonantFrequency; any measurement that is not an
            // AcceleroDynamicMeasurement is cast to ExtendedMeasurement.
            if (m_Measurement is AcceleroDynamicMeasurement)
            {
                var mixerFrequency = Convert.ToInt32(
                    ((AcceleroDynamicMeasurement)(m_Measurement)).MixerFrequency);
                mixing = Convert.ToInt32(((AcceleroDynamicMeasurement)(m_Measurement)).ResonantFrequency);
            }
            else
            {
                var mixerFrequency = Convert.ToInt32(
                    ((ExtendedMeasurement)(m_Measurement)).MixerFrequency);
                mixing = Convert.ToInt32(((ExtendedMeasurement)(m_Measurement)).ResonantFrequency); 
            }
            if (mixing == 0)
                mixing = 38800;
            int samplesToSkip = 1;
            if (SampleRate > 32000)
                samplesToSkip = SampleRate / 32000;

            double[] a00 = new double[4];
            double[] a10 = new double[4];
            double[] a20 = new double[4];
            double[] b00 = new double[4];
            double[] a0 = new double[4];
            double[] a1 = new double[4];
            double[] a2 = new double[4];
            double[] b0 = new double[4];
            double[] b1 = new double[4];
            double[] b2 = new double[4];
            switch (SampleRate)
            {
                case 64000:
                    Load_coeff_iir_600Hz_to_2k6_64000sps(ref a0, ref a1, ref a2, ref b0, ref b1, ref b2, ref a00, ref a10, ref a20, ref b00);
                    break;
                case 128000:
                    Load_coeff_iir_600Hz_to_2k6_128000sps(ref a0, ref a1, ref a2, ref b0, ref b1, ref b2, ref a00, ref a10, ref a20, ref b00);
                    break;
                case 256000:
                    Load_coeff_iir_600Hz_to_2k6_256000sps(ref a0, ref a1, ref a2, ref b0, ref b1, ref b2, ref a00, ref a10, ref a20, ref b00);
                    break;
                // At 32000 or any unlisted rate there is no filter, so the file stream is rewound
                // and returned unchanged for the caller to play.
                case 32000:
                default:
                    stream.Position = 0;
                    return stream;
            }

            long nbSample = 0;
            int currentSampleIndex = 0;

            // Sample data starts after the 44-byte header.
            stream.Position = 44;
            long length = stream.Length - 44;

            // Data bytes over bytes per sample; Convert.ToInt32 throws OverflowException if the
            // count passes the int range.
            nbSample = Convert.ToInt32(length / (wavefile.BitsPerSample / 8)); //in other cases also conv in int
            currentSampleIndex = 0;
            // Fws turns sample indices into seconds for the mixing sine.
            int Fws = Convert.ToInt32(wavefile.SampleRate);

            while (currentSampleIndex < nbSample)  //duree =Raw_length/sampl_rate
            {
                double data = (double)(reader.ReadInt16());
                // Time of this sample in seconds, e.g. index 128000 at 256000 samples per second
                // is 0.5 s.
                double x = (double)currentSampleIndex / Fws;
                // Multiplies by 2 sin(2 pi f t); since 2 sin a sin b = cos(a-b) - cos(a+b), a
                // 40000 Hz tone mixed at 38800 Hz gives 1200 Hz and 78800 Hz parts at the input
                // amplitude. The product is clamped to the short range so the cast cannot wrap.
                float mixingSignal = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, (float)(2 * Math.Sin(mixing * x * 2 * Math.PI)) * data));
                // Filtered at the full input rate before decimation; the history in a00, a10, a20
                // and b00 carries from one call to the next.
                double heterodyned = IIRFilterBiquadForm1(
                    mixingSignal, a0, a1, a2, b0, b1, b2, ref a00, ref a10, ref a20, ref b00);
                // Keeps every samplesToSkip-th filtered sample: at 256000 that is one in 8, so one
                // second of input yields 32000 samples, or 64000 bytes.
                if ((currentSampleIndex % samplesToSkip) == 0) //filling hole for sample rate on SD card for us
                    writerProcessed.Write((short)heterodyned);

                currentSampleIndex++;
            }
            //export stream to byte array 
            byte[] buffer = new byte[streamProcessed.Length];
            // Rewound before the copy into buffer.
            streamProcessed.Position = 0;
            streamProcessed.Read(buffer, 0, (int)streamProcessed.Length);
            //put byte array to MemoryStream, add WAV header:
            Stream strm = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(strm);
            // Same mono PCM header as in ProcessWaveFile, sized from buffer.
            writer.Write(new char[] { 'R', 'I', 'F', 'F' });
            writer.Write((buffer.Length + 44));
            writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)1);
            // Header rate is the decimated rate, 32000 for each of the three filtered input rates.
            writer.Write(Convert.ToInt32((wavefile.SampleRate / samplesToSkip)));
            writer.Write((((wavefile.SampleRate / samplesToSkip) * (wavefile.BitsPerSample / 8) * 1)).Value);
            writer.Write((short)(wavefile.BitsPerSample / 8));
            writer.Write((short)(wavefile.BitsPerSample));
            writer.Write(new char[] { 'd', 'a', 't', 'a' });
            writer.Write(buffer.Length); // length of WAV file subchunk

            strm.Write(buffer, 0, buffer.Length);

            // Position 0 so the player reads from the RIFF tag.
            strm.Position = 0;
            return strm;
        }

        /// <summary>
        /// Fills four second-order sections for 32000 samples per second, in the same layout as the
        /// other loaders, and zeroes the history arrays.
        /// </summary>
        private void Load_coeff_iir_600Hz_to_2k6_32000sps(
         ref double[] a0, ref double[] a1, ref double[] a2, ref double[] b0, ref double[] b1, ref double[] b2,
         ref double[] regX1, ref double[] regX2, ref double[] regY1, ref double[] regY2)
        {
            //section : 4 
            a0[0] = 1;
            // Each section keeps a0 at 1; index 0 to 3 selects the section, and every array
            // argument needs at least four elements or the writes throw IndexOutOfRangeException.
            a1[0] = -1.826763465187702;
            a2[0] = 0.837617164350125;
            b0[0] = 0.3973453377920347;
            b1[0] = -0.7943956117815915;
            b2[0] = 0.3973453377920347;

            a0[1] = 1;
            a1[1] = -1.3453576835904708;
            a2[1] = 0.4860636042869252;
            b0[1] = 0.2305768258505642;
            b1[1] = -0.05332172584246412;
            b2[1] = 0.2305768258505642;

            a0[2] = 1;
            a1[2] = -1.945013023011847;
            a2[2] = 0.9526126902431722;
            b0[2] = 0.26487870766292954;
            b1[2] = -0.5297227924237021;
            b2[2] = 0.2648787076629296;

            a0[3] = 1;
            a1[3] = -1.5072006552747836;
            a2[3] = 0.7533395192067479;
            b0[3] = 0.20946980900281606;
            b1[3] = 0.26671326396021616;
            b2[3] = 0.2094698090028161;

            // Clear the history (delay elements) of the sections.
            for (int i = 0; i < 4; i++)
            {
                // Zeroing all four history arrays makes the filter start from silence on each
                // load, so one file's state cannot carry into the next; a loader must run before
                // the filtering loop.
                regX1[i] = 0.0;
                regX2[i] = 0.0;
                regY1[i] = 0.0;
                regY2[i] = 0.0;
            }
        }

        /// <summary>
        /// Coefficient set for 128000 samples per second, same four-section layout as the other
        /// loaders.
        /// </summary>
        private void Load_coeff_iir_600Hz_to_2k6_128000sps(
            ref double[] a0, ref double[] a1, ref double[] a2, ref double[] b0, ref double[] b1, ref double[] b2,
            ref double[] regX1, ref double[] regX2, ref double[] regY1, ref double[] regY2)
        {
            a0[0] = 1;
            a1[0] = -1.9444846871741885;
            a2[0] = 0.9460655208340081;
            b0[0] = 0.2831887752234118;
            b1[0] = -0.5663471911718849;
            b2[0] = 0.2831887752234118;

            a0[1] = 1;
            a1[1] = -1.8671872909242389;
            a2[1] = 0.8758881500688012;
            b0[1] = 0.2621823615683843;
            b1[1] = -0.48866507626639355;
            b2[1] = 0.2621823615683843;

            a0[2] = 1;
            a1[2] = -1.984743091096238;
            a2[2] = 0.9856904830167151;
            b0[2] = 0.12344932152027242;
            b1[2] = -0.24689626544115134;
            b2[2] = 0.12344932152027242;

            a0[3] = 1;
            a1[3] = -1.927853736281637;
            a2[3] = 0.9431767275821373;
            b0[3] = 0.11812483644701191;
            b1[3] = -0.15876290310741176;
            b2[3] = 0.11812483644701194;

            // Clear the history (delay elements) of the sections.
            for (int i = 0; i < 4; i++)
            {
                // History is cleared as in the other loaders, so filtering restarts from zero.
                regX1[i] = 0.0;
                regX2[i] = 0.0;
                regY1[i] = 0.0;
                regY2[i] = 0.0;
            }
        }

        /// <summary>
        /// Coefficient set for 256000 samples per second, same four-section layout as the other
        /// loaders.
        /// </summary>
        private void Load_coeff_iir_600Hz_to_2k6_256000sps(
            ref double[] a0, ref double[] a1, ref double[] a2, ref double[] b0, ref double[] b1, ref double[] b2,
            ref double[] regX1, ref double[] regX2, ref double[] regY1, ref double[] regY2)
        {
            a0[0] = 1;
            a1[0] = -1.9733678551146596;
            a2[0] = 0.9737525486513066;
            b0[0] = 0.2804805553064185;
            b1[0] = -0.5609537801069963;
            b2[0] = 0.2804805553064186;

            a0[1] = 1;
            a1[1] = -1.93854866543411;
            a2[1] = 0.9405563712295678;
            b0[1] = 0.2709186986620425;
            b1[1] = -0.5335352961585592;
            b2[1] = 0.27091869866204243;

            a0[2] = 1;
            a1[2] = -1.992867569684064;
            a2[2] = 0.9930952291399773;
            b0[2] = 0.11518002169282851;
            b1[2] = -0.2303595012100125;
            b2[2] = 0.11518002169282851;

            a0[3] = 1;
            a1[3] = -1.9696600060191825;
            a2[3] = 0.9731422210775679;
            b0[3] = 0.11286585500062143;
            b1[3] = -0.2071752861151084;
            b2[3] = 0.11286585500062143;

            // Clear the history (delay elements) of the sections.
            for (int i = 0; i < 4; i++)
            {
                // History is cleared so the first filtered sample sees no earlier input.
                regX1[i] = 0.0;
                regX2[i] = 0.0;
                regY1[i] = 0.0;
                regY2[i] = 0.0;
            }
        }

        /// <summary>
        /// Coefficient set for 64000 samples per second, same four-section layout as the other
        /// loaders.
        /// </summary>
        private void Load_coeff_iir_600Hz_to_2k6_64000sps(
            ref double[] a0, ref double[] a1, ref double[] a2, ref double[] b0, ref double[] b1, ref double[] b2,
            ref double[] regX1, ref double[] regX2, ref double[] regY1, ref double[] regY2)
        {
            a0[0] = 1;
            a1[0] = -1.8892506818222012;
            a2[0] = 0.8956895782117891;
            b0[0] = 0.2923147635281811;
            b1[0] = -0.5844953015807766;
            b2[0] = 0.2923147635281811;

            a0[1] = 1;
            a1[1] = -1.748007347716167;
            a2[1] = 0.7790185194510285;
            b0[1] = 0.25423832077183806;
            b1[1] = -0.3912566557822288;
            b2[1] = 0.25423832077183806;

            a0[2] = 1;
            a1[2] = -1.967763169867561;
            a2[2] = 0.9716889053873524;
            b0[2] = 0.14768612596132166;
            b1[2] = -0.2953600247171404;
            b2[2] = 0.14768612596132166;

            a0[3] = 1;
            a1[3] = -1.8397409900756538;
            a2[3] = 0.8958111147029305;
            b0[3] = 0.13615352855225774;
            b1[3] = -0.04384275330278747;
            b2[3] = 0.13615352855225774;

            // Clear the history (delay elements) of the sections.
            for (int i = 0; i < 4; i++)
            {
                // History is cleared so the first filtered sample sees no earlier input.
                regX1[i] = 0.0;
                regX2[i] = 0.0;
                regY1[i] = 0.0;
                regY2[i] = 0.0;
            }
        }
    }
}
