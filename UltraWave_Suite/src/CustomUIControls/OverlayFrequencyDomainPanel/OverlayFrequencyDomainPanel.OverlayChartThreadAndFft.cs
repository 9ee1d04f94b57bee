/*
 * Builds an overlay frequency-spectrum chart that compares one source spectrum with the spectra of
 * other stored wave recordings. CreateOverlayChartThread keeps the source series as subset 0. It
 * calls GenerateFFT once per overlay stream. GenerateFFT reads the WAV header and samples, applies
 * the configured window (Make_Window_Wave, then Make_CPG_and_ENBW_Coef) and turns the FftC2C
 * magnitudes into scaled frequency/amplitude lists. The running maxima m_maxSize and m_maxY are
 * shared fields; they size the chart's points and its Y scale. StopThread_CreateChart stops the
 * worker thread that builds the chart.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;
using SpecialFFTFunction = UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction;
using fftw = UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw;

namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    public partial class OverlayFrequencyDomainPanel : UserControl
    {
        #region Private Methods
        /// <summary>
        /// Takes its arguments as objects and casts them back to their real types. It gathers the
        /// source series plus one computed series per overlay stream, and pads every series to the
        /// longest length with -999. It then writes all series into pesgo1 and sets up the axes,
        /// subset labels, colours and interaction options. Finally it queues StopLoading and
        /// Refresh onto the UI thread.
        /// </summary>
        private void CreateOverlayChartThread(List<float> sourceXValues, List<float> sourceYValues, List<WaveFile> streamToOverlayList, int sourceSamplerate, object dynamicMeasurementNode, int sourceMeasurementId, object velocityUnitType, object accelerationUnitType, object velocityUnitValue, object accelerationUnitValue, object specialFFTFunction)
        {
            List<List<float>> xDataList = new List<List<float>>();
            List<List<float>> yDataList = new List<List<float>>();
            string velocityUnit = (string)velocityUnitType;
            string accelerationUnit = (string)accelerationUnitType;
            string velocityUnitLabel = (string)velocityUnitValue;
            string accelerationUnitLabel = (string)accelerationUnitValue;
            MeasurementNode measurementNode = (MeasurementNode)dynamicMeasurementNode;
            // Subset 0 is always the source series passed in; overlay spectra follow at indexes
            // 1..n, in the order of streamToOverlayList.
            xDataList.Add(sourceXValues);
            yDataList.Add(sourceYValues);
            if (yDataList[0].Count > m_maxSize)
            {
                m_maxSize = yDataList[0].Count;
            }
            for (int i = 0; i < streamToOverlayList.Count; i++)
            {
                MeasurementBusinessLogic measurementBusinessLogic = new MeasurementBusinessLogic(Convert.ToInt32(streamToOverlayList[i].CategoryID), measurementNode.CategoryDetail.CategorySensor.SensorGroupType);
                // Each overlay uses its own category and measurement IDs to look up the
                // sensitivity and the manual flag. A missing sensitivity later forces the manual
                // (raw-count) path inside GenerateFFT.
                double? amplification = measurementBusinessLogic.RetrieveSensitivity(Convert.ToInt32(streamToOverlayList[i].MeasurementID));
                bool manualMeasurement = measurementBusinessLogic.IsManualMeasurement(Convert.ToInt32(streamToOverlayList[i].MeasurementID));

                GenerateFFT(streamToOverlayList[i].WaveFileStream, ref xDataList, ref yDataList, dynamicMeasurementNode, Convert.ToInt32(streamToOverlayList[i].MeasurementID), Convert.ToInt32(streamToOverlayList[i].NumberOfSamples), amplification, manualMeasurement, velocityUnitType, accelerationUnitType, velocityUnitValue, accelerationUnitValue, specialFFTFunction);

                // GenerateFFT has just appended one list to each of xDataList and yDataList, so
                // overlay i sits at index i + 1.
                if (yDataList[i + 1].Count > m_maxSize)
                {
                    m_maxSize = yDataList[i + 1].Count;
                }
            }

            // Every subset must have exactly m_maxSize points because the chart stores subsets
            // back to back. For example, with m_maxSize = 512, a 500-point series gets 12 trailing
            // -999 values. The -999 matches NullDataValue set below, so those points are not
            // drawn.
            for (int j = 0; j < yDataList.Count; j++)
            {
                if (yDataList[j].Count < m_maxSize)
                {
                    for (int i = yDataList[j].Count; i < m_maxSize; i++)
                    {
                        yDataList[j].Add(-999);
                    }
                }
                if (xDataList[j].Count < m_maxSize)
                {
                    for (int i = xDataList[j].Count; i < m_maxSize; i++)
                    {
                        xDataList[j].Add(-999);
                    }
                }
            }

            // When the chart control is gone, the method returns here, after all FFT work has
            // already run.
            if (pesgo1 == null) return;

            pesgo1.PeFunction.Reset();
            pesgo1.PeFunction.Reinitialize();
            pesgo1.PeConfigure.PrepareImages = true;

            CreateSimpleSGraph();
            AddCustomMenu();

            // One subset per series and one point per padded position. With a source and two
            // overlays of at most 512 bins, this gives 3 subsets of 512 points.
            pesgo1.PeData.Subsets = yDataList.Count;
            pesgo1.PeData.Points = m_maxSize;
            pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            // The Y range is fixed from 0 to 15% above the largest amplitude seen by GenerateFFT.
            // For example, m_maxY = 200 gives a top of 230.
            pesgo1.PeGrid.Configure.ManualMaxY = m_maxY * 1.15;
            pesgo1.PeGrid.Configure.ManualMinY = 0;

            pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Max;
            pesgo1.PeGrid.Configure.ManualMinX = 0;

            // The X limit depends on the sensor kind and the frequency unit. Unit type 1 is the
            // same setting that makes GenerateFFT multiply frequencies by 60, and it gets the
            // larger limit here. With an empty unit type, or any other sensor, no manual X maximum
            // is set.
            if (measurementNode.IsUltraSonic)
            {
                if (m_FrequencyUnitType != string.Empty)
                {
                    if (Convert.ToInt32(m_FrequencyUnitType) == 1)
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 13800;
                    }
                    else
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 2300;
                    }
                }
            }
            else if (measurementNode.CategoryDetail.CategorySensor.SoftID == "0x0E01")
            {
                if (m_FrequencyUnitType != string.Empty)
                {
                    if (Convert.ToInt32(m_FrequencyUnitType) == 1)
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 60000;
                    }
                    else
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 1000;
                    }
                }
            }
            else if (measurementNode.CategoryDetail.CategorySensor.SoftID == "0x0E02")
            {
                if (m_FrequencyUnitType != string.Empty)
                {
                    if (Convert.ToInt32(m_FrequencyUnitType) == 1)
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 600000;
                    }
                    else
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 10000;
                    }
                }
            }

            const int xDataProperty = 2135;
            const int yDataProperty = 2140;
            float dbl_x = -999.0F;
            float dbl_y = -999.0F;
            // The raw API writes each subset's values at a running offset. Because every list has
            // been padded to m_maxSize, subset f starts at f * m_maxSize; for 3 subsets of 512 the
            // offsets are 0, 512 and 1024.
            int startPointer = 0;
            for (int f = 0; f < yDataList.Count; f++)
            {
                Api.PEvsetEx(pesgo1.PeSpecial.HObject, xDataProperty, startPointer, xDataList[f].Count, xDataList[f].ToArray(), ref dbl_x);
                Api.PEvsetEx(pesgo1.PeSpecial.HObject, yDataProperty, startPointer, yDataList[f].Count, yDataList[f].ToArray(), ref dbl_y);
                startPointer += yDataList[f].Count;
            }

            MeasurementBusinessLogic dateTimeMgr = new MeasurementBusinessLogic(measurementNode.CategoryDetail.CategorySensor.SensorGroupType);
            DateTime measurementDateTime = dateTimeMgr.RetrieveMeasurementDateTime(sourceMeasurementId);
            // Each legend entry shows the recording time of its measurement: the source at label 0
            // and overlay i at label i + 1, matching the subset order.
            pesgo1.PeString.SubsetLabels[0] = measurementDateTime.ToString();
            for (int i = 0; i < streamToOverlayList.Count; i++)
            {
                measurementDateTime = dateTimeMgr.RetrieveMeasurementDateTime(Convert.ToInt32(streamToOverlayList[i].MeasurementID));
                pesgo1.PeString.SubsetLabels[i + 1] = measurementDateTime.ToString();
            }

            pesgo1.PeData.NullDataValue = -999;
            // Colours and line types are assigned explicitly for subsets 0 to 3 only.
            pesgo1.PeColor.SubsetColors[0] = System.Drawing.Color.FromArgb(128, 198, 0, 0);
            pesgo1.PeColor.SubsetColors[1] = System.Drawing.Color.FromArgb(128, 0, 198, 198);
            pesgo1.PeColor.SubsetColors[2] = System.Drawing.Color.FromArgb(128, 198, 198, 0);
            pesgo1.PeColor.SubsetColors[3] = System.Drawing.Color.FromArgb(128, 0, 198, 0);
            pesgo1.PeLegend.SubsetLineTypes[0] = LineType.MediumSolid;
            pesgo1.PeLegend.SubsetLineTypes[1] = LineType.MediumSolid;
            pesgo1.PeLegend.SubsetLineTypes[2] = LineType.MediumSolid;
            pesgo1.PeLegend.SubsetLineTypes[3] = LineType.MediumSolid;

            pesgo1.PePlot.Method = SGraphPlottingMethod.Area;
            pesgo1.PePlot.Option.SolidLineOverArea = 1;

            pesgo1.PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
            pesgo1.PeUserInterface.Cursor.MouseCursorControl = true;
            pesgo1.PeUserInterface.HotSpot.Data = true;

            pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = AnnotationHotSpot.RightClick;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.RightClick;

            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeUserInterface.Scrollbar.MouseWheelFunction = MouseWheelFunction.Zoom;
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
            pesgo1.PeUserInterface.Scrollbar.MouseWheelZoomSmoothness = 5;
            pesgo1.PeUserInterface.Scrollbar.PinchZoomSmoothness = 2;
            pesgo1.PePlot.ZoomWindow.Show = true;
            pesgo1.PeAnnotation.Line.XAxisZoomWindow[0] = AnnotationZoomWindow.UserHotspot;
            pesgo1.PePlot.ZoomWindow.ShowAnnotations = true;
            pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;

            pesgo1.PeUserInterface.Dialog.PlotCustomization = false;

            pesgo1.PeUserInterface.Cursor.PromptTracking = true;
            pesgo1.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues;
            pesgo1.PeUserInterface.Cursor.PromptLocation = CursorPromptLocation.Top;

            pesgo1.PeData.SpeedBoost = 10;

            pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;
            pesgo1.PeColor.BitmapGradientMode = true;
            pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;

            pesgo1.PeUserInterface.Allow.FocalRect = false;
            pesgo1.PeConfigure.PrepareImages = true;
            pesgo1.PeConfigure.CacheBmp = true;
            pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.ThinDotted;

            pesgo1.PeData.AutoScaleData = false;
            pesgo1.PeGrid.Option.CustomGridNumbersX = true;
            pesgo1.PeAnnotation.Show = true;
            pesgo1.PeAnnotation.Graph.Show = true;
            pesgo1.PeData.Filter2D = Filter2D.Linear;
            pesgo1.PeConfigure.Composite2D3D = Composite2D3D.G2DG3DA;
            pesgo1.PeFunction.Force3dxNewColors = true;
            pesgo1.PeFunction.Force3dxVerticeRebuild = true;
            pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;
            pesgo1.PeUserInterface.Menu.ViewingStyle = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.BorderType = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.FontSize = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.DataPrecision = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.DataShadow = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridBold = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridInFront = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridLine = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridBands = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.CustomizeDialog = MenuControl.Hide;

            // Ultrasonic spectra are squared microvolt values (see GenerateFFT), so they get a
            // fixed label. Otherwise the label follows the chosen special FFT function, and
            // neither branch sets a label for other functions.
            if (measurementNode.IsUltraSonic)
            {
                pesgo1.PeString.YAxisLabel = "µV²";
            }
            else
            {
                SpecialFFTFunction spf = (SpecialFFTFunction)specialFFTFunction;
                if (spf == SpecialFFTFunction.Acceleration)
                {
                    pesgo1.PeString.YAxisLabel = accelerationUnitLabel;
                }
                else if (spf == SpecialFFTFunction.VibrationVelocity)
                {
                    pesgo1.PeString.YAxisLabel = velocityUnitLabel;
                }
            }
            pesgo1.PeFunction.Force3dxNewColors = true;
            pesgo1.PeFunction.Force3dxVerticeRebuild = true;
            pesgo1.PeFunction.ReinitializeResetImage();
            // BeginInvoke queues these calls onto the thread that owns the control, so the loading
            // indicator and the redraw run on the UI thread without blocking this method.
            this.BeginInvoke(new MethodInvoker(StopLoading));
            this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));
        }

        /// <summary>
        /// Computes the spectrum of one 16-bit PCM WAV stream and appends one frequency list to
        /// XDataList and one amplitude list to YDataList. It also sets the shared fields fs, r,
        /// channel, samplerate, length, fWindow, m_cpgCoef and m_SpecialFFTFunction, and raises
        /// m_maxY to the largest amplitude it produces.
        /// </summary>
        private void GenerateFFT(System.IO.Stream waveFileStream, ref List<List<float>> XDataList, ref List<List<float>> YDataList, object dynamicMeasurementNode, int measurementId, int numberOfSamples, double? amplification, bool isManual, object velocityUnitType, object accelerationUnitType, object velocityUnitValue, object accelerationUnitValue, object specialFFTFunction)
        {
            string velocityUnit = (string)velocityUnitType;
            string accelerationUnit = (string)accelerationUnitType;
            string velocityUnitLabel = (string)velocityUnitValue;
            string accelerationUnitLabel = (string)accelerationUnitValue;
            bool extraSample = false;
            MeasurementNode measurementNode = (MeasurementNode)dynamicMeasurementNode;
            SpecialFFTFunction spf = (SpecialFFTFunction)specialFFTFunction;
            m_SpecialFFTFunction = spf;
            fs = waveFileStream;
            r = new System.IO.BinaryReader(fs);
            // Reads the channel count, sample rate and bits per sample from their fixed offsets in
            // the standard 44-byte WAV header.
            fs.Position = 22;
            channel = r.ReadInt16();
            fs.Position = 24;
            samplerate = r.ReadInt32();
            fs.Position = 34;
            bitspersample = r.ReadInt16();
            // Counts sample frames after the 44-byte header. For example, a mono 16-bit file of 44
            // + 2 * 1025 bytes gives 1025.
            length = (int)(fs.Length - 44) / (bitspersample / 8 * channel);
            // When the file holds one frame more than the recorded sample count, the first frame
            // is skipped. Reading then starts 2 bytes later, at offset 46, and only
            // numberOfSamples frames are used.
            if (length == numberOfSamples + 1)
            {
                length = numberOfSamples;
                extraSample = true;
            }
            avgbytes = samplerate * (bitspersample / 8 * channel);
            secs = length * (bitspersample / 8 * channel) / avgbytes; // compund calculate
            fs.Position = 44;
            if (extraSample)
            {
                fs.Position = 46; // workaround for +1 deducting 2 bytes, 46-44=2 bytes.
            }
            List<float> data = new List<float>();
            List<float> temp = new List<float>();
            pointsec = (samplerate / length);
            // With frequency unit type 1, frequencies are scaled by 60. m_FrequencyUnitCoef
            // carries that factor into the bin-frequency loop below; it is only assigned here,
            // never reset.
            if (m_FrequencyUnitType != string.Empty)
            {
                if (Convert.ToInt32(m_FrequencyUnitType) == 1)
                {
                    pointsec *= 60;
                    m_FrequencyUnitCoef = 60;
                }
            }
            // fWindow must be allocated at the sample length before Make_Window_Wave fills it.
            // Make_CPG_and_ENBW_Coef must run before the amplitude loop, which uses m_cpgCoef.
            fWindow = new double[(int)length];
            Make_Window_Wave((int)length);
            Make_CPG_and_ENBW_Coef();

            // Without a sensitivity value there is nothing to convert counts into physical units,
            // so the samples are treated as manual raw counts.
            if (!amplification.HasValue) isManual = true;

            double[] origData = new double[(int)length];

            for (int i = 0; i < length; i++)
            {
                if (isManual)
                {
                    // The manual path uses the absolute raw 16-bit count times the window weight,
                    // with no unit conversion.
                    origData[i] = Math.Abs((int)r.ReadInt16()) * fWindow[i];
                }
                else
                {
                    // Samples are scaled by m_lsbValue / 65535, and the dB amplification is
                    // removed with 10^(dB/20). The value is multiplied by 1e6, windowed and
                    // squared, giving the µV² values the chart labels. Index 0 is set to 0 without
                    // reading a sample, so each later read lands one index ahead of its file
                    // position.
                    if (measurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        if (i == 0)
                        {
                            origData[i] = 0;
                        }
                        else
                        {
                            origData[i] = Math.Pow((Convert.ToDouble(r.ReadInt16()) / 65535 * m_lsbValue / Math.Pow(10, Convert.ToDouble(amplification) / 20) * 1000000) * fWindow[i], 2);
                        }
                    }

                    // Uses the same count and dB scaling, without squaring. For any other sensor
                    // group, nothing is read and the value stays 0.
                    if (measurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        origData[i] = Convert.ToDouble(r.ReadInt16()) / 65535 * m_lsbValue / Math.Pow(10, Convert.ToDouble(amplification) / 20) * fWindow[i] / 0.1;
                    }
                }
            }

            fWindow = null;

            // Returns about length / 2 single-sided magnitudes; see FftC2C for how the count is
            // derived.
            double[] result = FftC2C(origData, true);
            GC.Collect();
            // multipi is a unit-conversion factor, applied only to accelerometer data. It uses a
            // velocity factor when velocity unit 1 is chosen, or an acceleration factor for the
            // two listed acceleration units; otherwise it stays 1.
            double multipi = 1;
            if (measurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
            {
                if (spf == SpecialFFTFunction.VibrationVelocity)
                {
                    if (velocityUnit != string.Empty)
                    {
                        if (Convert.ToInt32(velocityUnit) == 1)
                        {
                            multipi = BLShared.InchesPerSec;
                        }
                    }
                }
                else if (accelerationUnit != string.Empty)
                {
                    SensorBusinessLogic.AccelerationUnits accelerationUnits = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(accelerationUnit);
                    if (accelerationUnits == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                    {
                        multipi = BLShared.MillimeterPerSecSquared;
                    }
                    else if (accelerationUnits == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                    {
                        multipi = BLShared.InchPerSecSquared;
                    }
                }
            }

            if (measurementNode.IsUltraSonic && result.Length > 0)
            {
                // Require 23Hz/Points
                result[0] = 0;
                result[1] = 0;
                result[2] = 0;
                result[3] = 0;
            }

            int hzpoint = 0;
            // hzpoint equals i, the bin index; it drives both the velocity integration and the bin
            // frequency.
            for (int i = 0; i < result.Length; i++)
            {
                double intcoef = 1;
                if (spf == SpecialFFTFunction.VibrationVelocity)
                {
                    // velocity
                    if (hzpoint > 0)
                    {
                        // For velocity, each bin is divided by 2π times its frequency (samplerate
                        // / length * bin), the frequency-domain form of integrating acceleration.
                        // Bin 0 keeps a coefficient of 1, which avoids a division by zero.
                        intcoef = 9806.7 / (2 * Math.PI * (samplerate / length) * hzpoint);
                    }
                }
                double amplitude = (result[i] * intcoef) * multipi;

                // The peak amplitude is scaled by √2/2, the RMS of a unit sine. It is then
                // multiplied by the window factor, for example 2 for HANNING, whose mean weight is
                // 0.5.
                amplitude *= (Math.Sqrt(2) / 2);
                amplitude *= m_cpgCoef;

                // result.Length is about length / 2, so this works out to roughly samplerate * bin
                // / length. For example, 48000 Hz with 1024 samples gives 512 bins spaced 46.875
                // Hz apart, or 2812.5 apart when the factor of 60 is in effect.
                float point = (float)(2L * samplerate * hzpoint) / (4 * result.Length);
                temp.Add(point * m_FrequencyUnitCoef);
                data.Add((float)amplitude);
                // m_maxY is only ever raised, so it keeps the largest amplitude across the source
                // and all overlays and sets the shared Y scale.
                if (amplitude > m_maxY) m_maxY = amplitude;
                hzpoint += 1;
            }
            result = null;
            GC.Collect();
            XDataList.Add(temp);
            YDataList.Add(data);
        }

        /// <summary>
        /// Runs an in-place real-to-real sine transform of type RODFT00 over half the array length.
        /// It returns each output as its absolute value times 2 / data.Length, or an empty array
        /// when any step throws.
        /// </summary>
        private double[] Fft(double[] data)
        {
            try
            {
                var fft_length = data.Length;
                var ptr_in = fftw.malloc(fft_length * 8);
                System.Runtime.InteropServices.Marshal.Copy(data, 0, ptr_in, fft_length);
                var fft_plan = fftw.r2r_1d(fft_length / 2, ptr_in, ptr_in, FrequencyDomainPanel.fftw_kind.RODFT00, FrequencyDomainPanel.fftw_flags.Estimate);
                fftw.execute(fft_plan);
                var fft_out = new double[fft_length];
                System.Runtime.InteropServices.Marshal.Copy(ptr_in, fft_out, 0, fft_length);
                fftw.destroy_plan(fft_plan);
                fftw.free(ptr_in);
                fftw.cleanup();
                for (var i = 0; i < fft_out.Length; i++)
                {
                    fft_out[i] = Math.Abs(fft_out[i]) / data.Length * 2;
                }
                return fft_out;
            }
            catch (Exception)
            {
                return new double[] { };
            }
        }

        /// <summary>
        /// Transforms real or interleaved-complex input with an FFTW complex forward transform. For
        /// real input it returns single-sided magnitudes 2|X| / N for the first half of the N bins;
        /// otherwise it returns every interleaved value as an absolute value times 2 / data.Length.
        /// </summary>
        private static double[] FftC2C(double[] data, bool real)
        {
            // fft_length odd need cut last
            var origlen = data.Length;
            // Real input is widened to interleaved (real, imaginary) pairs, so the array holds
            // twice as many doubles as samples.
            if (real) data = ToComplex(data);
            var fft_length = data.Length;
            // Allocates 8 bytes per double. The plan below works in place on this buffer with
            // fft_length / 2 complex points, and the plan, buffer and FFTW state are released
            // right after execution.
            var ptr_in = fftw.malloc(fft_length * 8);
            System.Runtime.InteropServices.Marshal.Copy(data, 0, ptr_in, fft_length);
            var fft_plan = fftw.dft_1d(fft_length / 2, ptr_in, ptr_in, FrequencyDomainPanel.fftw_direction.Forward, FrequencyDomainPanel.fftw_flags.Estimate);
            fftw.execute(fft_plan);
            var fft_out = new double[fft_length];
            System.Runtime.InteropServices.Marshal.Copy(ptr_in, fft_out, 0, fft_length);
            fftw.destroy_plan(fft_plan);
            fftw.free(ptr_in);
            fftw.cleanup();
            var odd = 0;
            if (origlen % 2 != 0) odd = 1;
            if (real)
            {
                // With origlen = 1024, the 2048 doubles hold 1024 complex bins. Output has 512
                // slots, and the loop steps i = 0, 2, …, 1022 over the first 512 pairs. With
                // origlen = 1023, the 2046 doubles give 511 slots, and the bound (2046 − 1) / 2 =
                // 1022 stops after i = 1020, filling k = 0..510.
                var output = new double[fft_length / 4];
                var k = 0;
                for (var i = 0; i < (fft_out.Length - odd) / 2; i += 2)
                {
                    output[k] = 2 * Math.Sqrt(Math.Abs(fft_out[i]) * Math.Abs(fft_out[i]) + Math.Abs(fft_out[i + 1]) * Math.Abs(fft_out[i + 1])) / (data.Length / 2.0);
                    k += 1;
                }
                // For even lengths, bin origlen / 2 − 1 (511 for 1024) is computed again and
                // written to the last output slot.
                if (origlen % 2 == 0)
                {
                    output[(origlen - 1) / 2] = 2 * Math.Sqrt(Math.Abs(fft_out[(origlen / 2 - 1) * 2]) * Math.Abs(fft_out[(origlen / 2 - 1) * 2]) + Math.Abs(fft_out[(origlen / 2 - 1) * 2 + 1]) * Math.Abs(fft_out[(origlen / 2 - 1) * 2 + 1])) / (data.Length / 2);
                }
                return output;
            }
            else
            {
                // The complex path returns the raw interleaved output, normalised per value rather
                // than as magnitudes.
                for (var i = 0; i < fft_out.Length; i++)
                {
                    fft_out[i] = Math.Abs(fft_out[i]) / data.Length * 2;
                }
                return fft_out;
            }
        }

        /// <summary>
        /// Places each real sample at an even index; the imaginary parts at odd indexes stay 0. For
        /// example, {3, 4} becomes {3, 0, 4, 0}.
        /// </summary>
        private static double[] ToComplex(double[] real)
        {
            var len = real.Length;
            var complex = new double[len * 2];
            for (var i = 0; i < len; i++)
            {
                complex[2 * i] = real[i];
            }
            return complex;
        }
        #endregion

        /// <summary>
        /// Signals the stop event and aborts the chart thread. It then waits in 100 ms slices for
        /// the stopped event while Application.DoEvents keeps the UI pumping messages. The loop
        /// ends once the event is set or the thread is no longer alive. It does nothing when no
        /// thread exists or the thread has already ended.
        /// </summary>
        public void StopThread_CreateChart()
        {
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                // Signal the Stop
                stopThread_CreateChart.Set();

                // Give the thread some good time to stop
                // keep this method thread safe or use Invoke(...)
                this.m_CreateChartThread.Abort();
                // Waiting in short slices instead of one blocking wait lets the chart thread's
                // BeginInvoke calls still run on this UI thread.
                while (this.m_CreateChartThread.IsAlive)
                {
                    var handles = new ManualResetEvent[] { this.thread_CreateChart_Stopped };
                    if (WaitHandle.WaitAll(handles, 100, true)) break;
                    Application.DoEvents();
                }

                // thread did stop gracefully, all resources closed and disposed
                // cleanup and restore application state
            }
        }

        #region Window Function Makers
        /// <summary>
        /// Fills the shared fWindow array, which must already hold at least length elements, with
        /// the window named in the system settings. The setting is re-read on every call, and an
        /// empty setting means RECTANGLE. The formulas use c / (length − 1), so both end samples
        /// are included.
        /// </summary>
        public void Make_Window_Wave(int length)
        {
            int c;
            int nn = length - 1;
            float tmp_n = 1f / nn;
            SysConfigBusinessLogic sysConfigBusinessLogic = new SysConfigBusinessLogic();
            if (sysConfigBusinessLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != string.Empty)
            {
                sWindowType = sysConfigBusinessLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            }
            else
            {
                sWindowType = "RECTANGLE";
            }

            // For length 5, HANNING gives 0, 0.5, 1, 0.5, 0. Names not listed here fall back to
            // that same Hann shape.
            switch (sWindowType)
            {
                case "RECTANGLE":
                    for (c = 0; c < length; c++)
                    {
                        fWindow[c] = 1;
                    }
                    break;
                case "HANNING":
                    for (c = 0; c < length; c++)
                    {
                        fWindow[c] = 0.5f * (1f - (float)Math.Cos(2 * Math.PI * c * tmp_n));
                    }
                    break;
                case "HAMMING":
                    for (c = 0; c < length; c++)
                    {
                        fWindow[c] = 0.54f - 0.46f * (float)Math.Cos(2 * Math.PI * c * tmp_n);
                    }
                    break;
                case "BLACKMAN":
                    for (c = 0; c < length; c++)
                    {
                        fWindow[c] = 0.42f - 0.5f * (float)Math.Cos(2 * Math.PI * c * tmp_n) + 0.08f * (float)Math.Cos(4 * Math.PI * c * tmp_n);
                    }
                    break;
                case "BLACKMAN-HARRIS":
                    for (c = 0; c < length; c++)
                    {
                        fWindow[c] = 0.35875f - 0.48829f * (float)Math.Cos(2 * Math.PI * c * tmp_n) + 0.14128f * (float)Math.Cos(4 * Math.PI * c * tmp_n) - 0.01168f * (float)Math.Cos(6 * Math.PI * c * tmp_n);
                    }
                    break;
                // 0.5(1 + sin(x − π/2)) equals 0.5(1 − cos x), so this produces the same values as
                // the HANNING case.
                case "RAISED_SIN": // FLAT_TOP
                    for (c = 0; c < length; c++)
                    {
                        fWindow[c] = 0.5f * (1f + (float)Math.Sin(2 * Math.PI * (float)c * tmp_n - (Math.PI / 2)));
                    }
                    break;
                // The first length / 2 samples rise and the rest fall. For length 5 this gives 0,
                // 0.5, then 1, 0.5, 0.
                case "TRIANGLE":
                    for (c = 0; c < length / 2; c++)
                    {
                        fWindow[c] = 2f * c / (length - 1);
                    }
                    for (; c < length; c++)
                    {
                        fWindow[c] = 2f - 2f * c / (length - 1);
                    }
                    break;
                default:
                    for (c = 0; c < length; c++)
                    {
                        fWindow[c] = 0.5f * (1f - (float)Math.Cos(2 * Math.PI * c * tmp_n));
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets m_cpgCoef, the amplitude factor GenerateFFT applies to every bin, and m_enbwCoef
        /// for the window named in the system settings. The setting is read the same way as in
        /// Make_Window_Wave, and unknown names get the Hann values.
        /// </summary>
        public void Make_CPG_and_ENBW_Coef()
        {
            SysConfigBusinessLogic sysConfigBusinessLogic = new SysConfigBusinessLogic();
            if (sysConfigBusinessLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != string.Empty)
            {
                sWindowType = sysConfigBusinessLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            }
            else
            {
                sWindowType = "RECTANGLE";
            }

            switch (sWindowType)
            {
                case "RECTANGLE":
                    m_cpgCoef = 1;
                    m_enbwCoef = 1;
                    break;
                case "HANNING":
                    m_cpgCoef = 2;
                    m_enbwCoef = 1.5;
                    break;
                case "HAMMING":
                    m_cpgCoef = 1.852;
                    m_enbwCoef = 1.363;
                    break;
                case "BLACKMAN":
                case "BLACKMAN-HARRIS":
                    m_cpgCoef = 2.7874564;
                    m_enbwCoef = 2;
                    break;
                case "FLAT_TOP":
                case "RAISED_SIN":
                    m_cpgCoef = 2;
                    m_enbwCoef = 3.7706;
                    break;
                case "TRIANGLE":
                    m_cpgCoef = 2;
                    m_enbwCoef = 1.33;
                    break;
                default:
                    m_cpgCoef = 2;
                    m_enbwCoef = 1.5;
                    break;
            }
        }

        /// <summary>
        /// Reverses the lowest nu bits of j by taking the low bit of j2 each step and shifting it
        /// into bitReverse. With nu = 3 and j = 1 (001), the steps give 1, 2, 4, so the result is 4
        /// (100).
        /// </summary>
        private int BitReverse(int j)
        {
            int j1;
            int j2 = j;
            int bitReverse = 0;
            for (int i = 1; i <= nu; i++)
            {
                j1 = j2 / 2;
                bitReverse = bitReverse * 2 + j2 - j1 * 2;
                j2 = j1;
            }
            return bitReverse;
        }
        #endregion
    }
}
