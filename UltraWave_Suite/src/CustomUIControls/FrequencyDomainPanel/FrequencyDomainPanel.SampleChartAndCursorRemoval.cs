/*
 * Computes a windowed, zero-padded frequency spectrum from time samples, scales it to the chosen
 * vibration unit, picks the largest local peaks and draws the result in the ProEssentials chart
 * pesgo1. It also handles removing markers, delta cursors, periodic cursors and point comments.
 * CreateChart refills the shared peak table and advances the vertical-line counter that the peak
 * annotations use. It also stores the sample rate and FFT function in fields that the comment save
 * and delete paths read later. The removal methods move chart annotations to -999, drop the
 * matching coordinate entries and vertLinesIndex keys, and hide the related labels. Point comments
 * are deleted from the database, or rewritten to it, keyed by wave file and FFT function.
 */
using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using static UltraWave_Suite.Sensor.SensorBusinessLogic;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Management;
using System.Linq;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using System.Text;
using UltraWave_Suite.DomainGraphs;
using Infragistics.Win;
using UltraWave_Suite.Database;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;



namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
	public partial class FrequencyDomainPanel : UserControl
	{
		#region Create

		/// <summary>
		/// Callers pass the node, the unit settings and the FFT function as objects, and each is
		/// cast back here, so a wrong runtime type throws InvalidCastException. Chart resets run on
		/// pesgo1's thread through Invoke. The final stop-loading, refresh and widget steps are
		/// queued with BeginInvoke in that order.
		/// </summary>
		public void CreateChart
            (float [] YValues, int sourceSamplerate, object dynamicMeasurementNode, 
             object velocityUnitType, object accelerationUnitType, object frequencyUnitType,
            object velocityUnitValue, object accelerationUnitValue, object specialFFTFunction)
        {
            string velocityUnit = ((string)velocityUnitType);
            string accelerationUnit = ((string)accelerationUnitType);
            string frequencyUnit = ((string)frequencyUnitType);
            string velocityBaic = ((string)velocityUnitValue);//mm/s rms
            string accelerationBasic = ((string)accelerationUnitValue);//m/s2 rms
            // Clears the peak table left by any earlier call so old peaks cannot outrank the new
            // spectrum. Every slot starts at (0,0), so the first positive peak found takes slot 0.
            for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
            {
                m_highestPeaksInAllSamplesArray[i] = new System.Drawing.PointF(0, 0);
            }
            // Returns when the chart does not exist, after the peak table has already been
            // cleared.
            if (pesgo1 == null)
                return;
            if (!pesgo1.IsDisposed)
            {
                // Invoke blocks until each delegate has run on the chart's thread, so Reset and
                // then Reinitialize both finish before the setup below starts.
                pesgo1.Invoke((MethodInvoker)delegate ()
                {
                    pesgo1.PeFunction.Reset();
                });
                pesgo1.Invoke((MethodInvoker)delegate ()
                {
                    pesgo1.PeFunction.Reinitialize();
                });
            }

            pesgo1.PeConfigure.PrepareImages = true;

            samplerate = sourceSamplerate;
            CreateSimpleSGraph();
            //
            MeasurementNode dynamicmeasurementNode = ((MeasurementNode)dynamicMeasurementNode);
            SpecialFFTFunction specialfftfunction = ((SpecialFFTFunction)specialFFTFunction );

            // Kept in a field because SavePointComments and RemovePointComments key the stored
            // comments by this function.
            m_SpecialFFTFunction = specialfftfunction;
            length = YValues.Length;

            int n = 2, i1, m;

            m = 2;

            // 0.693147181 is ln 2, so this is the base-2 logarithm of the sample count rounded up.
            // The loop doubles m from 2 one time fewer than that, giving n = 2^powerOfTwo.
            // Example: 3000 samples gives 11.55, rounded up to 12, so n = 4096. A single sample
            // gives 0, the loop does not run and n stays 2.
            int powerOfTwo = (int)Math.Ceiling(Math.Log(length) / 0.693147181);
            for (i1 = 1; i1 < powerOfTwo; i1++)
            {
                m = m * 2;
            }
            n = m;
            float[] YDataFourier = new float[n];
            float[] YDataFourierXAxis = new float[n];
            int NFFT = n;
            // Frequency step per bin, taken from the padded FFT size n: 8192 samples per
            // second over 4096 points gives 2 per bin.
            pointsec = (double)samplerate / n;

            // The window is built for the padded size n, but only its first length values multiply
            // real samples. The rest of source keeps its default zeros, which form the padding.
            fWindow = new double [n];
            Make_Window_Wave(n); // make window
            Make_CPG_and_ENBW_Coef();
            double[] source = new double[n];
            for (int i = 0; i < length; ++i)
            {
                source[i] = (double)YValues[i]* fWindow[i];
            }
            // The window array is dropped once applied, so every call builds it anew.
            fWindow = null;

            // FFTDb gets the padded buffer and the original sample count. The bin loop below walks
            // every value it returns, so its length, not n, bounds the bin index.
            double[] dataz = FFTDb(ref source, (int)length);
            GC.Collect();
			// The unit scale factor stays 1 unless the sensor group, read from the field
			// m_dynamicMeasurementNode rather than the argument, is Accelerometer_Extended. For
			// velocity spectra a unit setting of 1 selects BLShared.InchesPerSec. For other
			// spectra the acceleration setting picks one of two BLShared factors, and any other
			// value keeps 1.
			double conversionVelo = 1;
			if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorGroups.Accelerometer_Extended)
			{
				if ((SpecialFFTFunction)specialFFTFunction == SpecialFFTFunction.VibrationVelocity)//accelearion to velo
				{
					if (velocityUnit != string.Empty && Convert.ToInt32(velocityUnit) == 1)
					{
						conversionVelo = BLShared.InchesPerSec;//inches per sec
					}
				}
				else
				{
					if (accelerationUnit != string.Empty)
					{
						AccelerationUnits accUnit = (AccelerationUnits)Convert.ToInt32(accelerationUnit);
						if (accUnit == AccelerationUnits.MillimeterPerSecSquared)
						{
							conversionVelo = BLShared.MillimeterPerSecSquared;
						}
						else if (accUnit == AccelerationUnits.InchPerSecSquared)
						{
							conversionVelo = BLShared.InchPerSecSquared;
						}
					}
				}
			}
			// Holds the largest converted bin in the band, which sets the top of the Y axis. If no
			// bin is positive it stays 0.
			double highestPeakY = 0;
            for (int index = 0; index < dataz.Length; index++)
            {
                double conversion = 1;
                // Only bins whose frequency is at least 10 and below NFFT are scaled, stored and
                // peak-checked, and all others stay 0 in both arrays. Example: with a bin width of
                // 2, bin 4 (frequency 8) is skipped and bin 5 (frequency 10) is the first one
                // used.
                if ((float)pointsec * index < NFFT && (float)pointsec * index >= 10)
                {
					if ((SpecialFFTFunction)specialFFTFunction == SpecialFFTFunction.VibrationVelocity)//accelearion to velo
					{
						if (index > 0)
						{
							// For velocity spectra each bin is multiplied by 9806.7 and divided by
							// 2π times its frequency, so higher bins shrink more. Example: with a
							// bin width of 2, bin 50 has frequency 100 and a factor of 9806.7 /
							// 628.3, about 15.6.
							conversion = 9806.7 / (2 * Math.PI * pointsec * index);
						}
					}

					double val = dataz[index] * conversion* conversionVelo;
					YDataFourierXAxis[index] = (float)pointsec * index;
					YDataFourier[index] = (float)val;
					if (val > highestPeakY)
					{
						highestPeakY = val;
					}
                    // A bin counts as a peak when its magnitude beats its neighbours. The first
                    // bin checks only the next one, the last bin checks only the previous one, and
                    // every other bin must beat both.
                    bool isHighestPeak = false;
                    if (index == 0 && dataz.Length != 0)
                    {
                        if (Math.Abs(YDataFourier[index]) > Math.Abs(YDataFourier[index + 1]))
                        {
                            isHighestPeak = true;
                        }
                    }
                    else if (index == dataz.Length - 1 && dataz.Length > 1)
                    {
                        if (Math.Abs(YDataFourier[index]) > Math.Abs(YDataFourier[index - 1]))
                        {
                            isHighestPeak = true;
                        }
                    }
                    else if ((Math.Abs(YDataFourier[index]) > Math.Abs(YDataFourier[index - 1])) && 
                            (Math.Abs(YDataFourier[index]) > Math.Abs((float)ConvertedBinValue(dataz, index + 1, conversionVelo, specialfftfunction, NFFT))))
                    {
                        isHighestPeak = true;
                    }
                    if (isHighestPeak)
                    {
                        // Keeps the table sorted from largest to smallest magnitude. The new peak
                        // goes into the first slot it equals or beats, lower entries shift down
                        // one place and the last one falls off. Example: slots holding 9, 5, 2 and
                        // a new peak of 6 give 9, 6, 5.
                        for (int i2 = 0; i2 < m_highestPeaksInAllSamplesArray.Count(); i2++)
                        {
                            if (Math.Abs(YDataFourier[index]) >= Math.Abs(m_highestPeaksInAllSamplesArray[i2].Y))
                            {
                                for (int j = m_highestPeaksInAllSamplesArray.Count() - 1; j > i2; j--)
                                {
                                    m_highestPeaksInAllSamplesArray[j] = m_highestPeaksInAllSamplesArray[j - 1];
                                }
                                m_highestPeaksInAllSamplesArray[i2].Y = YDataFourier[index];
                                m_highestPeaksInAllSamplesArray[i2].X = YDataFourierXAxis[index];
                                break;
                            }
                        }
                    }
                }
            }
            ShowHighestPeakValues();

            // The peak lines take consecutive vertical-line slots starting at the current counter,
            // and m_highestPeakIndex records the first of them. Labels run "#1", "#2" and so on in
            // rank order, and the counter ends advanced by the table size.
            m_highestPeakIndex = m_vertLinesCounter;
            for (int i3 = 0; i3 < m_highestPeaksInAllSamplesArray.Count(); i3++)
            {
                DrawHighPeakAnnotation("#" + (i3 + 1).ToString(), m_highestPeaksInAllSamplesArray[i3].X, 
					                    m_highestPeaksInAllSamplesArray[i3].Y, m_vertLinesCounter);
                m_vertLinesCounter++;
            }

            // Only the first n/2 bins are plotted, and the same n/2 X and Y values are pushed
            // straight into the chart through PEvsetW below. The Y axis runs from 0 to 15 percent
            // above the highest bin, so a highest value of 4 gives a top of 4.6. The X axis is
            // capped at half the sample rate.
            pesgo1.PeData.Subsets = 1;
            pesgo1.PeData.Points = n / 2;
            pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
			pesgo1.PeGrid.Configure.ManualMaxY = highestPeakY* 1.15;
            pesgo1.PeGrid.Configure.ManualMinY = 0;
            pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Max;
			pesgo1.PeGrid.Configure.ManualMaxX = samplerate / 2;

            Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 2135, YDataFourierXAxis, n / 2);
            Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 2140, YDataFourier, n / 2);

            // The settings from here on set the cursor prompts, horizontal zoom, scrolling, menus
            // and look. Auto scaling of data is switched off.
            pesgo1.PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
            pesgo1.PeUserInterface.Cursor.MouseCursorControl = true;
            pesgo1.PeUserInterface.HotSpot.Data = true;
            pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = AnnotationHotSpot.Medium;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Medium;
            pesgo1.PePlot.Method = SGraphPlottingMethod.Line;
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
            pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;
            pesgo1.PeUserInterface.Dialog.PlotCustomization = false;
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingY = true;
            pesgo1.PePlot.Option.BarGlassEffect = true;
            pesgo1.PePlot.ZoomWindow.Show = true;
            pesgo1.PeUserInterface.Cursor.PromptTracking = true;
            pesgo1.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues;
            pesgo1.PeUserInterface.Cursor.PromptLocation = CursorPromptLocation.Text;
            pesgo1.PeData.SpeedBoost = 10;
            pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;
            pesgo1.PeColor.BitmapGradientMode = false;
            pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;
            pesgo1.PeUserInterface.Allow.FocalRect = false;
            pesgo1.PeConfigure.PrepareImages = true;
            pesgo1.PeConfigure.CacheBmp = true;
            pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.FramedRect;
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
            pesgo1.PeData.AutoScaleData = false;
            pesgo1.PePlot.SubsetLineTypes[0] = LineType.ThinSolid;
            pesgo1.PePlot.Option.LineShadows = false;
			// The ultrasonic check comes first, so an ultrasonic node gets the resource label
			// whatever the FFT function is. A function matching none of these branches leaves the
			// label unchanged.
			if (dynamicmeasurementNode.IsUltraSonic)
			{
				pesgo1.PeString.YAxisLabel = _ResManager.GetString("String22", BLShared.CurrentUICulture);
			}
			else if (specialfftfunction == SpecialFFTFunction.VibrationAcceleration)
			{
				pesgo1.PeString.YAxisLabel = accelerationBasic + "(RMS)";
			}
			else if (specialfftfunction == SpecialFFTFunction.VibrationVelocity)
			{
				pesgo1.PeString.YAxisLabel = velocityBaic + "(RMS)";
			}

			// The image is rebuilt on the chart's thread after every setting is in place. The
			// queued calls below then run on the UI thread once it reaches them.
			if (!pesgo1.IsDisposed)
            {
                pesgo1.Invoke((MethodInvoker)delegate ()
                {
                    pesgo1.PeFunction.ReinitializeResetImage();
                });
            }
            this.BeginInvoke((MethodInvoker)StopLoading);
            this.BeginInvoke((MethodInvoker)pesgo1.Refresh);
            this.BeginInvoke((MethodInvoker)ShowAsWidget);
        }
		#endregion Create

		/// <summary>
		/// Returns 0 for bins outside the band CreateChart uses, so an out-of-band neighbour never
		/// blocks a peak. The result passes through float so it compares like the float values it
		/// is checked against.
		/// </summary>
		private double ConvertedBinValue(double[] dataz, int index, double conversionVelo, SpecialFFTFunction fftFunction, int NFFT)
		{
			if (!((float)pointsec * index < NFFT && (float)pointsec * index >= 10))
				return 0;
			double conversion = 1;
			if (fftFunction == SpecialFFTFunction.VibrationVelocity && index > 0)
				conversion = 9806.7 / (2 * Math.PI * pointsec * index);
			return (float)(dataz[index] * conversion * conversionVelo);
		}

		#region Remove Cursor

		/// <summary>
		/// Each of these menu handlers forwards to the matching removal method, which does nothing
		/// when that item is not shown.
		/// </summary>
		private void removeMarker1ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveMarker1();
		}

		private void removeMarker2ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveMarker2();
		}

		private void removeDeltaCursorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveDeltaCursors();
		}

		private void removePeriodicCursorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemovePeriodicCursors();
		}

		/// <summary>
		/// Asks for confirmation only when at least one comment exists, because removal deletes the
		/// stored comments as well.
		/// </summary>
		private void removeAllPointCommentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_commentCounter > 0)
			{
				if (MessageBox.Show(_ResManager.GetString("String16",
					BLShared.CurrentUICulture), _ResManager.GetString("String17",
					BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					RemovePointComments();
				}
			}	
		}

		/// <summary>
		/// Hides marker 1 by moving its line annotation to -999, the value every removal here
		/// writes, and then redraws. Its coordinates are removed from position 0 of m_markersCoord,
		/// so marker 1 is expected first in that list.
		/// </summary>
		private void RemoveMarker1()
		{
			if (m_markerOneShowed)
			{
                pesgo1.PeAnnotation.Line.XAxis[m_marker1Index] = -999.00;
                pesgo1.PeFunction.ReinitializeResetImage();
				pesgo1.Refresh();
				m_markerOneShowed = false;
				m_markersCoord.RemoveAt(0);
				vertLinesIndex.Remove("M1");
				m_markerCounter--;

                ultraLabel_marker1_label.Visible = false;
                textBox_marker1_valueX.Visible = false;
                ultraLabel_marker1_unit_X.Visible = false;
                label_marker1_valueY.Visible = false;
                ultraLabel_marker1_unit_Y.Visible = false;
                btn_edit_marker1.Visible = false;
                ultraLabel_markerLine1.Visible = false;

				// The markers group box collapses only when the other marker is gone too.
				if (!m_markerTwoShowed)
				{
					this.ultraExpandableGroupBox_markers.Expanded = false;
				}
			}
		}

		private void RemoveMarker2()
		{
			if (m_markerTwoShowed)
			{
                pesgo1.PeAnnotation.Line.XAxis[m_marker2Index] = -999.00;
                pesgo1.PeFunction.ReinitializeResetImage();
				pesgo1.Refresh();
				m_markerTwoShowed = false;

				// After marker 1 has been removed, marker 2's coordinates sit at position 0, so
				// the position to remove depends on the list count.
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
					this.ultraExpandableGroupBox_markers.Expanded = false;
				}
			}
		}

		/// <summary>
		/// Delta cursors use two consecutive line annotation slots starting at m_deltaOneIndex.
		/// </summary>
		private void RemoveDeltaCursors()
		{
			if (m_deltaCursorShowed)
			{
                pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = -999.00;
                pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = -999.00;

                pesgo1.PeFunction.ReinitializeResetImage();
				pesgo1.Refresh();
				m_deltaCursorShowed = false;

				// Removing index 1 before index 0 keeps the second RemoveAt pointing at the
				// intended entry.
				m_deltaCursorsCoord.RemoveAt(1);
				m_deltaCursorsCoord.RemoveAt(0);

				vertLinesIndex.Remove("D2");
				vertLinesIndex.Remove("D1");

				// Every control in the delta panel is hidden, whatever it is named.
				foreach (Control c in ultraExpandableGroupBoxPanel2.Controls)
				{
					c.Visible = false;
				}

				this.ultraExpandableGroupBox_DeltaCursors.Expanded = false;
			}
		}

		/// <summary>
		/// Periodic cursors use six consecutive line slots starting at m_periodicOneIndex, with six
		/// coordinate entries and the keys P1 to P6.
		/// </summary>
		private void RemovePeriodicCursors()
		{
			if (m_periodicCursorShowed)
			{
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = -999.00;
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = -999.00;
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2] = -999.00;
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3] = -999.00;
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4] = -999.00;
                pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5] = -999.00;

                pesgo1.PeFunction.ReinitializeResetImage();
				pesgo1.Refresh();
				m_periodicCursorShowed = false;

				// Removal runs from index 5 down to 0. Removing index 0 first would shift the
				// later entries and make RemoveAt(5) throw.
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

				foreach (Control c in ultraExpandableGroupBoxPanel3.Controls)
				{
					c.Visible = false;
				}

				this.ultraExpandableGroupBox_PeriodicCursors.Expanded = false;
			}
		}

		/// <summary>
		/// Comments are deleted from the database first, keyed by the wave file id and the FFT
		/// function. The annotations are hidden and the list cleared only when that delete reports
		/// success, and any exception is shown and logged instead of propagating.
		/// </summary>
		private void RemovePointComments()
		{
			try
			{
				WaveFile measWave = (new MeasurementBusinessLogic(m_dynamicMeasurementNode)).RetrieveMeasurementWaveFile(m_measurementId, false);
				// With no wave file for the measurement, nothing on the chart changes.
				if (measWave != null)
				{
					if ((new DomainGraphBusinessLogic()).DeletePeakComments(Convert.ToInt32(measWave.WaveFileID), m_SpecialFFTFunction.GetHashCode()))
					{
						for (int i = 0; i < m_pointCommentsList.Count; i++)
						{
                            pesgo1.PeAnnotation.Graph.X[m_pointCommentsList[i]] = -999.00;
						}
                        pesgo1.PeFunction.ReinitializeResetImage();
						pesgo1.Refresh();
						m_commentCounter = 0;
						m_pointCommentsList.Clear();
					}
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, _ResManager.GetString("String1",
					                        BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Each removal checks its own shown flag, so items that are not present are skipped.
		/// </summary>
		private void RemoveAllCursors()
		{
			RemoveMarker1();
			RemoveMarker2();
			RemoveDeltaCursors();
			RemovePeriodicCursors();
		}

		/// <summary>
		/// Asks only when at least one marker or cursor is shown. Point comments are left as they
		/// are here.
		/// </summary>
		private void removeAllCursorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                if (m_markerOneShowed || m_markerTwoShowed ||
                    m_deltaCursorShowed || m_periodicCursorShowed)
                {
                    if (MessageBox.Show(_ResManager.GetString("String18",
						BLShared.CurrentUICulture), _ResManager.GetString("String19",
						BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        RemoveAllCursors();
					}
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, _ResManager.GetString("String2",
					                            BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Works like the remove-all menu item but also counts point comments. After the user
		/// agrees, comments are cleared once the cursors are gone.
		/// </summary>
		private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
		{
			try
			{
                if (m_markerOneShowed || m_markerTwoShowed ||
                   m_deltaCursorShowed || m_periodicCursorShowed || m_commentCounter > 0)
                {
                    if (MessageBox.Show(_ResManager.GetString("String18",
						BLShared.CurrentUICulture), _ResManager.GetString("String19",
						BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        RemoveAllCursors();
                        RemovePointComments();
					}
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, _ResManager.GetString("String2",
					                            BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}
		#endregion Remove Cursor

		#region Point comments

		private void tsSavePointComments_Click(object sender, EventArgs e)
		{
			try
			{
				SavePointComments();
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, _ResManager.GetString("String1",
					BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Rewrites the stored comments for this wave file and FFT function by deleting the
		/// existing rows and saving every annotation in m_pointCommentsList. Displayed values are
		/// converted back before saving: X is divided by the frequency-unit factor and by 1000, and
		/// Y by the unit scale factor.
		/// </summary>
		private void SavePointComments()
		{
			try
			{
                MeasurementBusinessLogic mBL = new MeasurementBusinessLogic(m_dynamicMeasurementNode);
				WaveFile measWave = mBL.RetrieveMeasurementWaveFile(m_measurementId, false);
				if (measWave != null)
				{
					DomainGraphBusinessLogic peakCommentBL = new DomainGraphBusinessLogic();
                    // The sensor type comes from the wave file's category, and the unit settings
                    // come from the system defaults instead of CreateChart's arguments. The same
                    // rules as in CreateChart then choose the scale factor.
                    MeasurementBusinessLogic mBL2 = new MeasurementBusinessLogic(Convert.ToInt32(measWave.CategoryID));
					double conversionVelo = 1;
					if (mBL2.CurrentType == SensorGroups.Accelerometer_Extended)
					{
						if (m_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)//accelearion to velo
						{
							SysConfigBusinessLogic sysDefault = new SysConfigBusinessLogic();
							string velocityUnit = sysDefault.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
							if (velocityUnit != string.Empty && Convert.ToInt32(velocityUnit) == 1)
							{
								conversionVelo = BLShared.InchesPerSec;//inches per sec
							}
						}
						else
						{
							SysConfigBusinessLogic sysDefault = new SysConfigBusinessLogic();
							string accelerationUnit = sysDefault.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
							if (accelerationUnit != string.Empty)
							{
								AccelerationUnits accUnit = (AccelerationUnits)Convert.ToInt32(accelerationUnit);
								if (accUnit == AccelerationUnits.MillimeterPerSecSquared)
								{
									conversionVelo = BLShared.MillimeterPerSecSquared;
								}
								else if (accUnit == AccelerationUnits.InchPerSecSquared)
								{
									conversionVelo = BLShared.InchPerSecSquared;
								}
							}
						}
					}
					// A frequency unit setting of 1 gives per_min 60. Example: an annotation at X
					// = 120 is saved as 120 / 60 / 1000 = 0.002, while with any other setting it
					// is saved as 0.12.
					int per_min = 1;
					if (m_FrequencyUnitType != string.Empty && Convert.ToInt32(m_FrequencyUnitType) == 1)
					{
						per_min = 60;
					}

					// New rows are saved only when the delete succeeds, so a failed delete saves
					// nothing.
					if (peakCommentBL.DeletePeakComments(Convert.ToInt32(measWave.WaveFileID), m_SpecialFFTFunction.GetHashCode()))
					{
						for (int j = 0; j < m_pointCommentsList.Count; j++)
						{
                            double tmpXPoint = pesgo1.PeAnnotation.Graph.X[m_pointCommentsList[j]];
                            double tmpYPoint = pesgo1.PeAnnotation.Graph.Y[m_pointCommentsList[j]];
                            string tmpcomment = pesgo1.PeAnnotation.Graph.Text[m_pointCommentsList[j]];

							peakCommentBL.SavePeakComment(Convert.ToInt32(measWave.WaveFileID),
								(tmpXPoint / per_min) / 1000, tmpYPoint / conversionVelo, 0, 0, tmpcomment.Trim(), m_SpecialFFTFunction.GetHashCode());
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String1",
					BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}
        #endregion Point comments
    }
}
