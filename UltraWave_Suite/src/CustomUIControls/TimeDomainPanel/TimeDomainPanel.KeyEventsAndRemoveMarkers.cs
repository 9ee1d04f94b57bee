/*
 * Handles the time-signal panel's user actions: toolbar image swaps and stopping playback, the
 * peak-list radio buttons, the collapsible side panels, export of the wave stream to a file, and
 * numeric filtering of the cursor text boxes. During playback, CursorReposition turns a running
 * count of played samples into the X position of line annotation 0 and scrolls a zoomed chart to
 * follow it. The raz button zeroes the samples inside the current zoom range of MyYData. It then
 * recomputes RMS, peak, crest factor and, for non-ultrasonic data, an integrated velocity RMS,
 * reloads the chart and flags the signal as modified. ShowLoading, HideLoading and StopLoading
 * swap the chart with a loading picture. The Remove methods delete marker and delta cursors from
 * the database, set their annotation X to -999, and drop their coordinates and index keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Login;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials;
using UltraWave_Suite.Measurement;
using NAudio.Wave;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel : UserControl
    {
        #region Used WaveFileProcessor Events

        /// <summary>
        /// The stop button shows its pressed image only for the left button; MouseUp restores it
        /// for the left button, and MouseLeave restores it unconditionally so the pressed image
        /// does not stay if the button is released outside it.
        /// </summary>
        private void tsbtn_Stop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                tsbtn_Stop.Image = UltraWave_Suite.Properties.Resources.Stop_click_btn;
        }

        private void tsbtn_Stop_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                tsbtn_Stop.Image = UltraWave_Suite.Properties.Resources.Stop_normal_btn;
            }
        }

        private void tsbtn_Stop_MouseLeave(object sender, EventArgs e)
        {
            tsbtn_Stop.Image = UltraWave_Suite.Properties.Resources.Stop_normal_btn;
        }

        /// <summary>
        /// Unlike the stop button handlers, the play button handlers do not check which mouse
        /// button was used, so any button shows the pressed image.
        /// </summary>
        private void tsbtn_Play_MouseDown(object sender, MouseEventArgs e)
        {
            tsbtn_Play.Image = global::UltraWave_Suite.Properties.Resources.Play_click_btn;
        }

        private void tsbtn_Play_MouseUp(object sender, MouseEventArgs e)
        {
            tsbtn_Play.Image = global::UltraWave_Suite.Properties.Resources.Play_normal_btn;
        }

        private void tsbtn_Play_MouseLeave(object sender, EventArgs e)
        {
            tsbtn_Play.Image = global::UltraWave_Suite.Properties.Resources.Play_normal_btn;
        }

        #endregion

        /// <summary>
        /// After playback stops, the stream is rewound so the next play starts from the first
        /// sample. Annotation table cell [0,0] is set to the "Play" label in green, and horizontal
        /// zooming is allowed on the chart.
        /// </summary>
        private void tsbtn_Stop_Click(object sender, EventArgs e)
        {
            StopPlayback();
            m_WaveFile.WaveFileStream.Position = 0;
            pesgo1.PeAnnotation.Table.Text[0,0] = "      Play";
            pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(255, 50, 205, 50);
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
        }

        private void tsbtn_FreqDomainVelocityFromTimeDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromTimeDomainToFrequencyDomainVibVelo();
        }

        /// <summary>
        /// CheckedChanged fires both when the button becomes checked and when it becomes unchecked,
        /// so the redraw below runs in both cases. Only the checked case switches
        /// m_highestPeaksArray to the peaks found over all samples.
        /// </summary>
        private void radbtn_allValues_CheckedChanged(object sender, EventArgs e)
        {
            if(radbtn_allValues.Checked)
            {
                // If the other button was still checked, this assignment raises its handler, which
                // redraws once with the old array before the swap on the next line. The redraw
                // that follows in this handler then uses the new array.
                radbtn_positiveValues.Checked = false;
                m_highestPeaksArray = m_highestPeaksInAllSamplesArray; 
            }
            // The flag passed is whether "all values" is selected, in this handler and in the
            // positive-values one alike.
            ShowHighestPeakValues(radbtn_allValues.Checked);
            // Each peak gets a label numbered from 1 and a chart annotation slot offset from
            // m_highestPeakIndex. For example, with three peaks and m_highestPeakIndex 10, slots
            // 10, 11 and 12 get "#1", "#2" and "#3".
            for (int i = 0; i < m_highestPeaksArray.Count(); i++)
            {
                DrawHighPeakAnnotation("#" + (i + 1).ToString(), m_highestPeaksArray[i].X, m_highestPeaksArray[i].Y, m_highestPeakIndex + i);
            }
            // The chart image is rebuilt, then Refresh is posted with BeginInvoke so it runs on
            // the UI thread after this event handler returns.
            pesgo1.PeFunction.ReinitializeResetImage();
            this.BeginInvoke((MethodInvoker)pesgo1.Refresh);
        }

        /// <summary>
        /// Mirror of the all-values handler; when checked it switches m_highestPeaksArray to the
        /// peaks found among positive samples only.
        /// </summary>
        private void radbtn_positiveValues_CheckedChanged(object sender, EventArgs e)
        {
            if (radbtn_positiveValues.Checked)
            {
                radbtn_allValues.Checked = false;
                m_highestPeaksArray = m_highestPeaksInPositiveSamplesArray; 
            }
            ShowHighestPeakValues(radbtn_allValues.Checked);
            for (int i = 0; i < m_highestPeaksArray.Count(); i++)
            {
                DrawHighPeakAnnotation("#" + (i+1).ToString(), m_highestPeaksArray[i].X, m_highestPeaksArray[i].Y, m_highestPeakIndex + i);
            }
            pesgo1.PeFunction.ReinitializeResetImage();
            this.BeginInvoke((MethodInvoker)pesgo1.Refresh);
        }

        /// <summary>
        /// Collapsing shrinks the panel to the group box's own height. Expanding restores
        /// m_panelHighestPeaksHeight, which this handler does not update, unlike the indicators
        /// handler.
        /// </summary>
        private void ultraExpandableGroupBox_highestPeaks_ExpandedStateChanged(object sender, EventArgs e)
        {
            if(!ultraExpandableGroupBox_highestPeaks.Expanded)
                panel_highestPeaks.Height = ultraExpandableGroupBox_highestPeaks.Height;
            else
                panel_highestPeaks.Height = m_panelHighestPeaksHeight;
        }

        private void ultraExpandableGroupBox_indicators_ExpandedStateChanged(object sender, EventArgs e)
        {
            if(!ultraExpandableGroupBox_indicators.Expanded)
            {
                // The current height is saved before collapsing, so that expanding returns the
                // panel to the height it had.
                m_panelIndicatorsHeigth = panel_indicators.Height;

                panel_indicators.Height = ultraExpandableGroupBox_indicators.Height;
            }
            else
            {
                panel_indicators.Height = m_panelIndicatorsHeigth;
            }

        }

        /// <summary>
        /// Does its work only when a wave file and Y data are loaded, the lite-license flag is
        /// true, and the chart is zoomed; the zoom range is the span to blank. Errors are shown to
        /// the user and logged, not rethrown.
        /// </summary>
        private void tsbtn_raz_Click(object sender, EventArgs e)
        {
            try
            {
                // rms accumulates squares for the current 0.25 s window, and tmpRms keeps the
                // largest window RMS seen.
                double rms = 0;
                double? tmpRms = 0;
                int cptSamples = 0;

                double? max = 0;

                // sum collects squares over the whole signal for the overall RMS in rmsS.
                double? sum = 0;
                //Signal RMS
                double? rmsS = 0;
                // deltaT is the running integral of the samples; power becomes the RMS of that
                // integral after the mean is removed.
                double deltaT = 0;
                double power = 0;

                if(m_WaveFile == null || MyYData == null)
                    return;
                // Proceeds only when p_UASLiteLicense is true; otherwise the click does nothing.
                if (!LicenseLogic.p_UASLiteLicense)
                {
                    return;
                }

                // When the chart is not zoomed there is no range to blank, so nothing is changed
                // or recomputed.
                if (pesgo1.PeGrid.Zoom.Mode)
                {
                    List<double> integratingSamples = new List<double>();
                    // integratingPhase starts with 0 and gains one running-integral value per
                    // sample pair. For non-ultrasonic data it therefore holds MyYData.Length
                    // entries, matching the divisions by Length below.
                    List<double> integratingPhase = new List<double>();
                    integratingPhase.Add(0);
                    double sumSampIntegrated = 0;
                    double avgPI;

                    // The loop indexes MyXData with the same i, so MyXData must be at least as
                    // long as MyYData.
                    for (int i = 0; i < MyYData.Length; i++)
                    {
                        // Bounds are inclusive. Samples are zeroed in MyYData itself and before
                        // being added to the sums, so every statistic and the reload below reflect
                        // the edited signal.
                        if (MyXData[i] >= pesgo1.PeGrid.Zoom.MinX && MyXData[i] <= pesgo1.PeGrid.Zoom.MaxX)
                        {
                            MyYData[i] = 0;
                        }
                        sum += Math.Pow(MyYData[i], 2);
                        cptSamples++;
                        rms += Math.Pow(MyYData[i], 2);
                        // A window closes when its count reaches SampleRate * 0.25; at 48000 Hz
                        // that is every 12000 samples. Samples left in an unfinished final window
                        // never enter tmpRms.
                        if (cptSamples == m_WaveFile.SampleRate * 0.25)
                        {
                            // Window RMS is the square root of the mean of squares; for a window
                            // holding 1, -1, 1, -1 it is 1.
                            rms /= cptSamples;
                            rms = Math.Sqrt(rms);
                            if (rms > tmpRms)
                                tmpRms = rms;
                            cptSamples = 0;
                            rms = 0;
                        }
                        double tmpMax = MyYData[i];
                        // max is the largest absolute value, so negative peaks count too.
                        if (Math.Abs(tmpMax) > max)
                            max = Math.Abs(MyYData[i]);
                        // Integration runs only for non-ultrasonic data, so for ultrasonic data
                        // integratingPhase keeps its single 0 and power ends at 0.
                        if (!m_dynamicMeasurementNode.IsUltraSonic)
                        {
                            //Single manual integration
                            if (i < MyYData.Length - 1)
                            {
                                //Integration Math : allows to convert Acceleration data to Velocity data
                                double tmp = (0.5 * (MyYData[i] + MyYData[i + 1])) / (double)m_WaveFile.SampleRate;
                                // Trapezoid rule: each step adds the mean of two neighbouring
                                // samples divided by the sample rate. For example, samples 2 and 4
                                // at 1000 Hz add 0.003.
                                integratingSamples.Add(tmp);
                                deltaT += tmp;
                                integratingPhase.Add(deltaT);
                                // Summing each running value gives the total needed for the mean
                                // of the integral.
                                sumSampIntegrated += deltaT;
                            }
                        }
                    }
                    integratingSamples.Add(0);
                    // The leading zero in integratingPhase adds nothing, so dividing by Length
                    // gives the mean over all its entries.
                    avgPI = sumSampIntegrated / MyYData.Length;
                    for (int i = 0; i < integratingPhase.Count; i++)
                    {
                        // Subtracting the mean removes the constant offset of the integral, so
                        // power measures only variation around it.
                        integratingPhase[i] = integratingPhase[i] - avgPI;
                        //Signal Velocity RMS
                        power += Math.Pow(integratingPhase[i], 2);
                    }

                    // Overall RMS over all samples, for example 1 for four samples that are all 1.
                    rmsS = Math.Sqrt(Convert.ToDouble(sum / MyYData.Length));
                    power /= MyYData.Length;
                    power = Math.Sqrt(power);
                    //Unit conversion : from unit value to dB
                    if (m_dynamicMeasurementNode.IsUltraSonic)
                    {
                        // Values go to dB as 20*log10, so an RMS of 0.1 becomes -20 dB. A zero has
                        // no logarithm and becomes null instead.
                        if (rmsS != 0)
                            rmsS = 20 * Math.Log10(Convert.ToDouble(rmsS));
                        else
                            rmsS = null;
                        if (tmpRms != 0)
                            tmpRms = 20 * Math.Log10(Convert.ToDouble(tmpRms));
                        else
                            tmpRms = null;
                        if (max != 0)
                            max = 20 * Math.Log10(Convert.ToDouble(max));
                        else
                            max = null;

                        // The argument positions differ between the branches. Here they are signal
                        // RMS, highest window RMS, peak and crest factor, and the crest factor is
                        // computed from the dB values. The other branch passes signal RMS, peak,
                        // crest factor and velocity RMS.
                        UpdateIndicatorValues(rmsS, tmpRms, max, CrestFactor(rmsS, max));
                    }
                    else
                    {
                        // Non-ultrasonic values stay linear and pass through the acceleration
                        // conversion; the highest window RMS is not shown in this branch.
                        rmsS = MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(rmsS), false);
                        max = MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(max), false);

                        // The integral is scaled by the fixed factor 9810 before the velocity
                        // conversion.
                        power *= 9810;
                        power = MeasurementBusinessLogic.ConvertVelocityValue(power, false);

                        UpdateIndicatorValues(rmsS, max, CrestFactor(rmsS, max), power);
                    }

                    //Reload Time Data
                    LoadTimeDomain(MyYData, MyXData, m_dynamicMeasurementNode);
                    // Marks the in-memory signal as changed after the chart is rebuilt from the
                    // edited data.
                    m_unsavedModifiedTimeSignal = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }

        }

        private void tsbtn_FreqDomainUSFromTimeDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromTimeDomainToFrequencyDomainUS();
        }

        /// <summary>
        /// Export needs write rights. Any exception, including one from a null m_WaveFile, is
        /// rethrown as GARRALIAException with the message and this handler's name.
        /// </summary>
        private void tsbtn_ExportWav_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                    return;

                if (m_WaveFile.WaveFileStream == null)
                    return;

                Stream import = m_WaveFile.WaveFileStream;
                if (import != null)
                {
                    saveFileDialog1.Filter = "Wave Files (*.wav)|*.wav";
                    // Cancelling the dialog ends the export without writing anything.
                    if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                        return;
                    if (saveFileDialog1.FileName != String.Empty)
                    {
                        // The stream is rewound first, so the whole content is copied whatever the
                        // playback position; the position is moved by the read afterwards.
                        string FilePath = saveFileDialog1.FileName.ToString();
                        import.Position = 0;
                        byte[] read = new byte[import.Length];  // Temporary byte array to buffer the obtained stream
                        import.Read(read, 0, (int)import.Length); // Read from stream
                        // FileMode.Create overwrites a file that already exists at the chosen
                        // path.
                        FileStream Data = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
                        Data.Write(read, 0, (int)import.Length); // Write from memory stream to FileStream
                        Data.Close();
                    }
                }
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "TimeDomainPanel", "tstbn_ExportWav_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Receives the number of samples just read by playback and moves line annotation 0 to the
        /// matching X position. When the chart is zoomed, it also scrolls the zoom window so the
        /// cursor stays in view.
        /// </summary>
        private void CursorReposition(double samplesRead)
        {
            // While not playing, samples are neither counted nor drawn.
            if (isPlayingSong == false)
                return;

            double tempPointsec = realPointsec;
            int sampleRate = _SampleRate;

            nbSamplesPlayed += samplesRead;

            // Above 32 kHz the X scale per played sample is recomputed for 32000 Hz playback. For
            // example, at 96000 Hz the ratio is 3, so tempPointsec is secs divided by a third of
            // realDatalength.
            if (_SampleRate > 32000)
            {
                //When the sample rate is greater than 32kHz, pelayback sample rate.
                //And, then playback with 32000 
                tempPointsec = secs / (realDatalength / (_SampleRate / 32000));
                sampleRate = 32000;
            }

            // The total played samples times the X units per sample gives the cursor position.
            double pos = nbSamplesPlayed * tempPointsec;
            pesgo1.PeAnnotation.Line.XAxis[0] = pos;
            pesgo1.PeAnnotation.Line.XAxisColor[0] = Color.Lime;
            pesgo1.PeAnnotation.Line.XAxisType[0] = LineAnnotationType.MediumSolid;
            if (pesgo1.PeGrid.Zoom.Mode)//graph is zoomed not auto-scaled
            {
                bool b_String = false;

                // b_String becomes true once the cursor passes the right edge of the zoom window.
                if (pos > pesgo1.PeGrid.Zoom.MaxX)
                    b_String = true;

                // The zoom window is only moved while no mouse button is held.
                if (MouseButtons == MouseButtons.None)
                {
                    double maxMinDiff = pesgo1.PeGrid.Zoom.MaxX - pesgo1.PeGrid.Zoom.MinX;
                    if (maxMinDiff < 1)
                    {
                        if (b_String)
                        {
                            pesgo1.PeGrid.Zoom.MaxX = pos;
                            pesgo1.PeGrid.Zoom.MinX = pos - maxMinDiff;
                        }

                        pesgo1.PeGrid.Option.ShowXAxis = ShowAxis.Empty;
                        pesgo1.PeAnnotation.Line.XAxisType[0] = LineAnnotationType.GridTick;
                        pesgo1.PeAnnotation.Line.XAxis[1] = pos - maxMinDiff;
                        pesgo1.PeAnnotation.Line.XAxisType[1] = LineAnnotationType.MediumThinSolid;
                        pesgo1.PeAnnotation.Line.XAxisText[1] = @"|h" + ((pos - maxMinDiff) / sampleRate).ToString("F6");
                        pesgo1.PeAnnotation.Line.XAxis[2] = pos;
                        pesgo1.PeAnnotation.Line.XAxisType[2] = LineAnnotationType.MediumThinSolid;
                        pesgo1.PeAnnotation.Line.XAxisText[2] = @"|h" + (pos / sampleRate).ToString("F6");

                        pesgo1.PeAnnotation.Line.BottomMargin = "";
                    }
                    else
                    {
                        // A wider window pages forward so the cursor sits at its left edge. For
                        // example, width 5 with the cursor at 10.2 past MaxX 10 gives a new window
                        // of 10.2 to 15.2.
                        if (b_String)
                        {
                            pesgo1.PeGrid.Zoom.MaxX = pos + maxMinDiff;
                            pesgo1.PeGrid.Zoom.MinX = pos;
                        }
                        pesgo1.PeGrid.Option.ShowXAxis = ShowAxis.All;
                        pesgo1.PeAnnotation.Line.XAxis.Clear(1);
                        pesgo1.PeAnnotation.Line.XAxisType.Clear(1);
                        pesgo1.PeAnnotation.Line.XAxisText.Clear(1);
                        pesgo1.PeAnnotation.Line.XAxisType[0] = LineAnnotationType.ExtraThickSolid;

                        pesgo1.PeAnnotation.Line.BottomMargin = "";
                    }
                }
            }

            // Invalidate schedules a repaint so the moved cursor and any zoom change become
            // visible.
            pesgo1.Invalidate();
            
        }
        #region KeyPress events for TextBoxes

        /// <summary>
        /// Delta-time box filter: accepts digits, one decimal separator (either '.' or ','), and
        /// Backspace, Enter or Escape. Other control characters such as Ctrl+V are swallowed.
        /// m_keyPressed comes from the KeyDown handlers, which run before KeyPress.
        /// </summary>
        private void textBox_periodicCursor_deltaT_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back && m_keyPressed != Keys.Return && m_keyPressed != Keys.Escape)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                // Text that already holds either separator rejects a second one, so "1.5" refuses
                // a following ','.
                if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Every KeyDown handler stores into the one shared m_keyPressed field, which the KeyPress
        /// filters read to tell which control key produced a control character.
        /// </summary>
        private void textBox_periodicCursor_deltaT_value_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_periodicCursor1_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_deltaCursor_deltaT_value_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_delta1_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_marker3_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_marker2_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_marker1_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        /// <summary>
        /// The X-value box filters allow only Backspace among control keys, so Enter and Escape are
        /// swallowed here, unlike in the delta-time boxes.
        /// </summary>
        private void textBox_periodicCursor1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textBox_deltaCursor_deltaT_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back && m_keyPressed != Keys.Return && m_keyPressed != Keys.Escape)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textBox_delta1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textBox_marker3_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textBox_marker2_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void textBox_marker1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region SINGE Loading events

        /// <summary>
        /// Shows the loading gif
        /// </summary>
        public void ShowLoading()
        {
            // Lays the panel out again in the mode last set, then hides the chart behind the
            // loading picture.
            if (m_isShowedAsWidget)
                ShowAsWidget();
            else
                ShowAsFull();

            pesgo1.Visible = false;
            ultraPictureBox1.Enabled = true;
            ultraPictureBox1.Visible = true;

            // BeginInvoke throws if the control has no window handle yet; such exceptions are
            // ignored here.
            try
            {
                if(!this.IsDisposed)
                    this.BeginInvoke((MethodInvoker)this.Refresh);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hides the loading gif
        /// </summary>
        public void HideLoading()
        {
            // Changes are marshalled to the UI thread, so this can be called from a worker thread.
            // Hiding the picture is posted asynchronously, while showing the chart waits for the
            // UI thread through Invoke.
            try
            {
                if (!this.IsDisposed)
                {
                    ultraPictureBox1.BeginInvoke((MethodInvoker)delegate
                    {
                        ultraPictureBox1.Visible = false;
                    });
                    pesgo1.Invoke((MethodInvoker)delegate
                    {
                        pesgo1.Visible = true;
                    });
                    this.BeginInvoke((MethodInvoker)this.Refresh);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Stops the loading
        /// </summary>
        public void StopLoading()
        {
            // Sets the controls directly, so unlike HideLoading it must run on the UI thread.
            ultraPictureBox1.Visible = false;
            pesgo1.Visible = true;
        }

        /// <summary>
        /// Shows the time signal as expanded state
        /// </summary>
        public void ShowAsWidget()
        {
            // Row 0 and column 1 collapse to zero size. The flag is set so that later ShowLoading
            // calls keep this layout.
            tableLayoutPanel1.RowStyles[0].Height = 0.0f;
            tableLayoutPanel1.ColumnStyles[1].Width = 0.0f;

            m_isShowedAsWidget = true;

            SetLoadingPicturePosition();

            tableLayoutPanel1.Visible = true;
        }

        #endregion

        /// <summary>
        /// Closes the marker 1 cursor
        /// </summary>
        private void removeMarker1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveMarker1();
        }

        /// <summary>
        /// Closes the marker 2 cursor
        /// </summary>
        private void removeMarker2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveMarker2();
        }

        private void removeDeltaCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveDeltaCursors();
        }

        private void removePeriodicCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemovePeriodicCursors();
        }

        /// <summary>
        /// Removes the marker 1 cursor
        /// </summary>
        private void RemoveMarker1()
        {
            // Does nothing when marker 1 is not shown. Otherwise it deletes the stored cursor for
            // this category and measurement, then clears the chart line, coordinates, index key
            // and display controls.
            if (m_markerOneShowed)
            {
                //Removes the cursor from DB
                DomainGraphs.DomainGraphBusinessLogic db = new DomainGraphs.DomainGraphBusinessLogic();

                db.DeleteGraphCursor(DomainGraphs.DomainGraphBusinessLogic.CursorTypes.Marker_One, Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID));

                // The annotation slot is kept and only its X is set to -999, so the indices of the
                // other lines assigned at refresh time stay unchanged.
                pesgo1.PeAnnotation.Line.XAxis[m_marker1Index] = -999; //REMEMBER : Line index in the pesgo defined at Refreh time 

                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
                m_markerOneShowed = false;

                //Delete the proper coords from the m_markerCoords array
                m_markersCoord.RemoveAt(0);
                vertLinesIndex.Remove("M1");
                // m_markersCoord is expected to hold marker 1 at index 0 while marker 1 is shown.
                m_markerCounter--;

                ultraLabel_marker1_label.Visible = false;
                textBox_marker1_valueX.Visible = false;
                ultraLabel_marker1_unit_X.Visible = false;
                label_marker1_valueY.Visible = false;
                ultraLabel_marker1_unit_Y.Visible = false;
                btn_edit_marker1.Visible = false;
                ultraLabel_markerLine1.Visible = false;


                // The markers group box is collapsed only once neither marker is shown.
                if (!m_markerTwoShowed)
                {
                    ultraExpandableGroupBox_markers.Expanded = false;
                }
            }
        }

        /// <summary>
        /// Removes the marker 2 cursor
        /// </summary>
        private void RemoveMarker2()
        {
            // Same sequence as RemoveMarker1, for marker 2's stored cursor and chart line.
            if (m_markerTwoShowed)
            {
                //Removes the cursor from DB
                DomainGraphs.DomainGraphBusinessLogic db = new DomainGraphs.DomainGraphBusinessLogic();

                db.DeleteGraphCursor(DomainGraphs.DomainGraphBusinessLogic.CursorTypes.Marker_Two, Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID));
                pesgo1.PeAnnotation.Line.XAxis[m_marker2Index] = -999; //REMEMBER : Line index in the pesgo defined at Refreh time 

                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
                m_markerTwoShowed = false;

                //Delete the proper coords from the m_markerCoords array
                if (m_markersCoord.Count > 1)
                {
                    m_markersCoord.RemoveAt(1);
                }
                else
                {
                    m_markersCoord.RemoveAt(0);
                }
                vertLinesIndex.Remove("M2");
                m_markerCounter--;

                ultraLabel_marker2_label.Visible = false;
                textBox_marker2_valueX.Visible = false;
                ultraLabel_marker2_unit_X.Visible = false;
                label_marker2_valueY.Visible = false;
                ultraLabel_marker2_unit_Y.Visible = false;
                btn_edit_marker2.Visible = false;
                ultraLabel_markerLine1.Visible = false;

                if (!m_markerOneShowed)
                {
                    ultraExpandableGroupBox_markers.Expanded = false;
                }
            }
        }

        /// <summary>
        /// Removes the delta cursors
        /// </summary>
        private void RemoveDeltaCursors()
        {
            // The delta pair is removed as a unit: both stored cursors, and the two adjacent
            // annotation slots starting at m_deltaOneIndex.
            if (m_deltaCursorShowed)
            {
                //Removes the cursor from DB
                DomainGraphs.DomainGraphBusinessLogic db = new DomainGraphs.DomainGraphBusinessLogic();

                db.DeleteGraphCursor(DomainGraphs.DomainGraphBusinessLogic.CursorTypes.Delta_One, Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID));
                db.DeleteGraphCursor(DomainGraphs.DomainGraphBusinessLogic.CursorTypes.Delta_Two, Convert.ToInt32(m_WaveFile.CategoryID), Convert.ToInt32(m_WaveFile.MeasurementID));

                pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = -999; //REMEMBER : Line index in the pesgo defined at Refreh time 
                pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = -999;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();

                m_deltaCursorShowed = false;

                //Delete the proper coords from the m_deltaCursorsCoord array
                m_deltaCursorsCoord.RemoveAt(1);
                m_deltaCursorsCoord.RemoveAt(0);
                vertLinesIndex.Remove("D2");
                vertLinesIndex.Remove("D1");

                // Every control in the delta panel is hidden before the group box collapses.
                foreach (var control in ultraExpandableGroupBoxPanel2.Controls)
                {
                    (control as Control).Visible = false;
                }
                ultraExpandableGroupBox_DeltaCursors.Expanded = false;
            }
        }
    }
}
