/*
 * Builds a frequency-domain chart of a measurement's spectrum on the pesgo1 graph control.
 * CreateChart unboxes its parameters, builds FFT data from the wave stream or reuses the cached
 * m_fftData, and calls PostFFT. PostFFT turns each bin into scaled RMS values in MyXData/MyYData
 * and keeps a ranked list of the highest peaks in m_highestPeaksInAllSamplesArray. CreateChart
 * then sets the axis limits, pushes both lists into the control, annotates the peaks and queues
 * StopLoading and Refresh on the UI thread. CreateSimpleSGraph supplies base styling that
 * CreateChart partly overrides, and Mean and Autocorrelation are separate numeric helpers.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using static UltraWave_Suite.Sensor.SensorBusinessLogic;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel : UserControl
    {
        /// <summary>
        /// Applies base styling and interaction settings. CreateChart calls it before loading data,
        /// then sets the plotting method, zoom axes, bitmap gradient and line shadows again, so
        /// CreateChart's later values are the ones shown.
        /// </summary>
        private void CreateSimpleSGraph()
        {
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingY = true;
            pesgo1.PePlot.Option.BarGlassEffect = true;

            pesgo1.PePlot.Option.AreaGradientStyle =  Gigasoft.ProEssentials.Enums.PlotGradientStyle.LeftToRight2;
            pesgo1.PePlot.Option.AreaBevelStyle = Gigasoft.ProEssentials.Enums.BevelStyle.Update;

            pesgo1.PePlot.Option.SplineGradientStyle =  Gigasoft.ProEssentials.Enums.PlotGradientStyle.LeftToRight2;
            pesgo1.PePlot.Option.SplineBevelStyle = Gigasoft.ProEssentials.Enums.SplineBevelStyle.Update;

            pesgo1.PePlot.Option.AreaBorder = 1;
            pesgo1.PeConfigure.PrepareImages = true;
            pesgo1.PePlot.DataShadows = Gigasoft.ProEssentials.Enums.DataShadows.Shadows;
            pesgo1.PeUserInterface.Allow.FocalRect = false;

            pesgo1.PePlot.Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.SplineArea;
            pesgo1.PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.Both;
            pesgo1.PeGrid.Style = Gigasoft.ProEssentials.Enums.GridStyle.Dot;
            pesgo1.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.HorzAndVert;
            pesgo1.PeUserInterface.Allow.ZoomStyle =  Gigasoft.ProEssentials.Enums.ZoomStyle.Rubberband;

            pesgo1.PeString.MainTitle = "";
            pesgo1.PeString.SubTitle = " ";
            pesgo1.PeString.YAxisLabel = "";
            // The X label comes from the m_FrequencyUnitValue field, so that field must be set
            // before this runs. The Y label stays empty until the end of CreateChart.
            pesgo1.PeString.XAxisLabel = m_FrequencyUnitValue;

            //Subset 0 = which subset (data item) the following items refer to
            pesgo1.PeString.SubsetLabels[0] = "";
            pesgo1.PeColor.SubsetColors[0] = Color.DodgerBlue;
            pesgo1.PeLegend.SubsetLineTypes[0] = Gigasoft.ProEssentials.Enums.LineType.MediumSolid;
            pesgo1.PeLegend.SimplePoint = true;
            pesgo1.PeLegend.SimpleLine = true;
            pesgo1.PeLegend.Style = Gigasoft.ProEssentials.Enums.LegendStyle.OneLine;
            pesgo1.PeGrid.Option.MultiAxisStyle = Gigasoft.ProEssentials.Enums.MultiAxisStyle.AutoPrioritized;
            // BarGradient intensity
            // Higher number means
            // more gradients (sharper effect for 3d effect).
            pesgo1.PePlot.Option.GradientBars = 8;
            pesgo1.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.Enabled;
            pesgo1.PeFont.MainTitle.Bold = true;
            pesgo1.PeFont.SubTitle.Bold = true;
            pesgo1.PeFont.Label.Bold = true;
            pesgo1.PeFont.Label.Font = "Arial";
            pesgo1.PePlot.Option.LineShadows = true;

            pesgo1.PeFont.FontSize = Gigasoft.ProEssentials.Enums.FontSize.Large;
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeData.Precision = Gigasoft.ProEssentials.Enums.DataPrecision.ThreeDecimals;
            pesgo1.PeFont.Fixed = true;

            // bitmap gradient for the data surface is intense.
            pesgo1.PeColor.BitmapGradientMode = true;
            pesgo1.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.LightInset;

            pesgo1.PeSpecial.DpiX = 800;
            pesgo1.PeSpecial.DpiY = 600;

            pesgo1.PeConfigure.RenderEngine = Gigasoft.ProEssentials.Enums.RenderEngine.Native;
            pesgo1.PeConfigure.AntiAliasGraphics = true;
            pesgo1.PeConfigure.AntiAliasText = true;

            pesgo1.PeConfigure.BorderTypes = Gigasoft.ProEssentials.Enums.TABorder.Raised;
            pesgo1.PeGrid.Option.ShowTickMarkY = Gigasoft.ProEssentials.Enums.ShowTickMarks.Outside;
            pesgo1.PeGrid.Option.ShowTickMarkX = Gigasoft.ProEssentials.Enums.ShowTickMarks.Outside;
            pesgo1.ForeColor = Color.Black;
            pesgo1.PeColor.Text = Color.Black;
            pesgo1.PeFont.Label.Bold = true;
            pesgo1.PeFont.Label.Font = "Arial";
            // Replaces the Enabled value set earlier in this method, so text shadows end up
            // disabled.
            pesgo1.PeConfigure.TextShadows = Gigasoft.ProEssentials.Enums.TextShadows.Disabled;

        }

        /// <summary>
        /// Builds the RMS spectrum and axis scaling for one measurement. The parameters arrive as
        /// object and are cast inside. A wrong type, or a non-numeric unit string reaching
        /// Convert.ToInt32, throws into the catch below. That leaves the chart partly
        /// configured; the catch logs the error and queues StopLoading and Refresh.
        /// </summary>
        public void CreateChart(Stream waveFileStream, object dynamicMeasurementNode, object measurementId, object numberOfSamples, object velocityUnitType, object accelerationUnitType, object frequencyUnitType, object velocityUnitValue, object accelerationUnitValue, object specialFFTFunction)
        {
            try
            {
                m_timeSpend = DateTime.Now;

                // These are unboxing casts: the object must hold exactly an int, or the
                // InvalidCastException goes to the general catch.
                m_numberOfSamples = (int)numberOfSamples;

                m_measurementId = (int)measurementId;

                var velUnitType = (string)velocityUnitType;
                var accUnitType = (string)accelerationUnitType;
                var frequencyUType = (string)frequencyUnitType;

                var velUnitValue = (string)velocityUnitValue;
                var accUnitValue = (string)accelerationUnitValue;

                // Resets every peak slot from the previous run to zero, so PostFFT's insertion
                // starts from zero magnitude. It also blanks the annotation texts that the
                // previous run wrote, starting at the m_highestPeakIndex it recorded.
                for (int x = 0; x < m_highestPeaksInAllSamplesArray.Count(); x++)
                {
                    m_highestPeaksInAllSamplesArray[x].X = 0;
                    m_highestPeaksInAllSamplesArray[x].Y = 0;
                    // clear graph annotations of x graph
                    pesgo1.PeAnnotation.Graph.Text[m_highestPeakIndex + x] = string.Empty;
                }

                if (pesgo1 == null)
                    return;

                // Both lists must be empty before PostFFT, because PostFFT reads MyYData by bin
                // number and assumes entry i belongs to bin i.
                MyYData.Clear();
                MyXData.Clear();

                pesgo1.PeData.X.Clear();
                pesgo1.PeData.Y.Clear();

                pesgo1.PeConfigure.PrepareImages = true;
                // Create a simple SGraph
                CreateSimpleSGraph();

                // Enable and Disable custom menus, toolbar and default graph context menu
                AddCustomMenu();

                var tempDynamicMeasurementNode = (MeasurementNode)dynamicMeasurementNode;
                var tempSpecialFFTFunction = (SpecialFFTFunction)specialFFTFunction;

                m_SpecialFFTFunction = tempSpecialFFTFunction;

                double[] masterData = null;
                // The FFT is built from the stream only when nothing is cached. Otherwise the
                // existing m_fftData is reused and the stream is not read for it. Both branches
                // then refresh the coefficients and copy length, pointsec and samplerate, which
                // PostFFT needs for its frequency step.
                if (m_fftData == null || m_fftData.DataDouble == null)
                {
                    m_fftData = new FFTMeasurement();
                    m_fftData.BuildFFT(waveFileStream, m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorGroups.Accelerometer_Extended, Convert.ToDouble(m_amplification), m_amplification == null);
                    masterData = m_fftData.DataDouble;
                    Make_CPG_and_ENBW_Coef();
                    length = m_fftData.Length;
                    pointsec = m_fftData.Pointsec;
                    samplerate = Convert.ToInt32(m_fftData.SampleRate);
                }
                else
                {
                    masterData = m_fftData.DataDouble;
                    Make_CPG_and_ENBW_Coef();
                    length = m_fftData.Length;
                    pointsec = m_fftData.Pointsec;
                    samplerate = Convert.ToInt32(m_fftData.SampleRate);
                }

                fs = waveFileStream;
                m_FrequencyUnitCoef = 1;
                // A unit type of "1" multiplies pointsec by 60 and sets the coefficient that
                // PostFFT applies to every X value. For example, a 25 bin frequency is plotted as
                // 1500. An empty string skips this, and a non-numeric string throws a
                // FormatException.
                if (m_FrequencyUnitType != String.Empty && Convert.ToInt32(m_FrequencyUnitType) == 1)
                {
                    pointsec = pointsec * 60;
                    m_FrequencyUnitCoef = 60;
                }

                // Fills MyXData and MyYData and ranks the peaks. It returns the largest scaled Y
                // value, which sets the top of the Y axis below.
                m_maxY = PostFFT(masterData, velocityUnitType, accelerationUnitType, frequencyUnitType, velocityUnitType, accelerationUnitValue, specialFFTFunction);

                // Drops only the local reference before the forced collection; m_fftData still
                // holds DataDouble for reuse.
                masterData = null;

                GC.Collect();

                // PostFFT leaves the peaks in descending magnitude. When the radio button is
                // checked they are reordered by ascending frequency instead, and Take keeps every
                // entry.
                if (radbtn_OrderByFrequency.Checked)
                {
                    m_highestPeaksInAllSamplesArray = m_highestPeaksInAllSamplesArray.Take(m_highestPeaksInAllSamplesArray.Count()).OrderBy(p => p.X).ToArray();
                }
                ShowHighestPeakValues();

                // Records where this run's annotation slots begin, so the next CreateChart can
                // blank exactly these. Each peak then uses one slot and advances
                // m_vertLinesCounter.
                m_highestPeakIndex = m_vertLinesCounter;
                for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
                {
                    // Labels run "#1", "#2" and so on, in the current array order.
                    DrawHighPeakAnnotation(("#" + (i + 1).ToString()), m_highestPeaksInAllSamplesArray[i].X, m_highestPeaksInAllSamplesArray[i].Y, m_vertLinesCounter);
                    m_vertLinesCounter++;
                }

                pesgo1.PeData.Subsets = 1;
                pesgo1.PeData.Points = MyYData.Count;
                pesgo1.PeGrid.Configure.ManualScaleControlY = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                // Fixes the Y range at 0 to 15% above the maximum. For example, a peak RMS of 2.0
                // gives a top of 2.3.
                pesgo1.PeGrid.Configure.ManualMaxY = m_maxY * (double)1.15;
                pesgo1.PeGrid.Configure.ManualMinY = 0.0;
                // Only the X maximum is set by hand. It depends on the sensor type and the unit
                // type ("1" selects the larger limit). If the unit string is empty, or the sensor
                // matches none of the branches, ManualMaxX keeps its previous value.
                pesgo1.PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.Max;

                if (m_dynamicMeasurementNode.IsUltraSonic)
                {
                    if (frequencyUType != string.Empty)
                    {
                        if (Convert.ToInt32(frequencyUType) == 1)
                            pesgo1.PeGrid.Configure.ManualMaxX = (double)138000;
                        else
                            pesgo1.PeGrid.Configure.ManualMaxX = (double)2500;
                    }
                }
                else//// for accelerometer
                {
                    if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.IsAcc1k)
                    {
                        if (frequencyUType != string.Empty)
                        {
                            if (Convert.ToInt32(frequencyUType) == 1)
                                pesgo1.PeGrid.Configure.ManualMaxX = (double)60000;
                            else
                                pesgo1.PeGrid.Configure.ManualMaxX = (double)1000;
                        }
                    }
                    else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.IsAcc10k)
                    {
                        if (frequencyUType != string.Empty)
                        {
                            if (Convert.ToInt32(frequencyUType) == 1)
                                pesgo1.PeGrid.Configure.ManualMaxX = (double)600000;
                            else
                                pesgo1.PeGrid.Configure.ManualMaxX = (double)10000;
                        }
                    }
                }

                //sets the values of the X and Y axis
                Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 2135, MyXData.ToArray(), MyXData.Count);
                // Each array is passed with its own count. The counts equal the Points value set
                // above, because PostFFT adds one X and one Y value per bin.
                Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 2140, MyYData.ToArray(), MyYData.Count);

                // Data Subset Label
                pesgo1.PeString.SubsetLabels[0] = m_measurementDateTime.ToString();

                // Cursor settings

                pesgo1.PeUserInterface.Cursor.Mode = Gigasoft.ProEssentials.Enums.CursorMode.NoCursor;
                pesgo1.PeUserInterface.Cursor.MouseCursorControl = true;
                pesgo1.PeUserInterface.HotSpot.Data = true;
                pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = Gigasoft.ProEssentials.Enums.AnnotationHotSpot.Manual;
                pesgo1.PeUserInterface.HotSpot.GraphAnnotation = Gigasoft.ProEssentials.Enums.AnnotationHotSpot.Manual;

                /////////////////////////////////////
                //Chart zoom and magnify properties//
                /////////////////////////////////////
                pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                pesgo1.PeUserInterface.Scrollbar.MouseWheelFunction = Gigasoft.ProEssentials.Enums.MouseWheelFunction.HorzShiftAndZoom;
                // Limits zooming to the horizontal axis, replacing the HorzAndVert setting from
                // CreateSimpleSGraph.
                pesgo1.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.Horizontal;
                pesgo1.PeUserInterface.Scrollbar.MouseWheelZoomSmoothness = 5;
                pesgo1.PeUserInterface.Scrollbar.PinchZoomSmoothness = 2;

                pesgo1.PePlot.Option.BarGlassEffect = true;
                pesgo1.PePlot.ZoomWindow.Show = true;

                pesgo1.PeAnnotation.Line.XAxisZoomWindow[0] = Gigasoft.ProEssentials.Enums.AnnotationZoomWindow.Line;
                pesgo1.PePlot.ZoomWindow.ShowAnnotations = true;
                // Switches to a plain line plot, replacing the SplineArea method set in
                // CreateSimpleSGraph.
                pesgo1.PePlot.Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Line;
                pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;
                pesgo1.PeUserInterface.Dialog.PlotCustomization = false;
                pesgo1.PeUserInterface.Cursor.PromptTracking = true;
                pesgo1.PeUserInterface.Cursor.PromptStyle = Gigasoft.ProEssentials.Enums.CursorPromptStyle.XandYValue;
                pesgo1.PeUserInterface.Cursor.PromptLocation = Gigasoft.ProEssentials.Enums.CursorPromptLocation.DynamicFollowCursor;

                /////////////////////////////////////////
                //Peformance properties for lage arrays//
                /////////////////////////////////////////

                pesgo1.PeData.SpeedBoost = 10;
                pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;

                // Turns off the bitmap gradient that CreateSimpleSGraph enabled.
                pesgo1.PeColor.BitmapGradientMode = false;
                pesgo1.PeColor.QuickStyle = Gigasoft.ProEssentials.Enums.QuickStyle.LightInset;
                pesgo1.PeUserInterface.Allow.FocalRect = false;
                pesgo1.PeConfigure.PrepareImages = true;
                pesgo1.PeConfigure.CacheBmp = true;
                pesgo1.PeUserInterface.Allow.ZoomStyle = Gigasoft.ProEssentials.Enums.ZoomStyle.Rubberband;
                // With automatic scaling off, the values pushed above are shown unchanged against
                // the manual axis limits.
                pesgo1.PeData.AutoScaleData = false;

                pesgo1.PePlot.SubsetLineTypes[0] = Gigasoft.ProEssentials.Enums.LineType.ThinSolid;
                pesgo1.PePlot.Option.LineShadows = false;
                pesgo1.PeGrid.Option.CustomGridNumbersX = true;
                pesgo1.PeAnnotation.Show = true;
                pesgo1.PeAnnotation.Graph.Show = true;

                pesgo1.PeData.Filter2D = Gigasoft.ProEssentials.Enums.Filter2D.TriangularLinear;

                pesgo1.PeConfigure.Composite2D3D = Gigasoft.ProEssentials.Enums.Composite2D3D.Optimized2D;
                pesgo1.PeFunction.Force3dxNewColors = true;
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;

                pesgo1.PeConfigure.BorderTypes = Gigasoft.ProEssentials.Enums.TABorder.Sunken;

                pesgo1.PeUserInterface.Menu.ViewingStyle = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.BorderType = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.FontSize = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.DataPrecision = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.DataShadow = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.GridBold = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.GridInFront = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.GridLine = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.GridBands = Gigasoft.ProEssentials.Enums.MenuControl.Disable;
                pesgo1.PeUserInterface.Menu.CustomizeDialog = Gigasoft.ProEssentials.Enums.MenuControl.Disable;

                // Ultrasonic sensors take a localized label. Otherwise function value 0 uses the
                // acceleration unit and VibrationVelocity uses the velocity unit. Any other
                // function leaves the empty label set in CreateSimpleSGraph.
                if (tempDynamicMeasurementNode.IsUltraSonic)
                {
                    pesgo1.PeString.YAxisLabel = _ResManager.GetString("String22", BLShared.CurrentUICulture);
                }
                else if ((int)tempSpecialFFTFunction == 0)
                {
                    pesgo1.PeString.YAxisLabel = accUnitValue + "(RMS)";
                }
                else if (tempSpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                {
                    pesgo1.PeString.YAxisLabel = velUnitValue + "(RMS)";
                }

                ShowSavedPointComments(m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType);

                pesgo1.PeFunction.Force3dxNewColors = true;
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;

                // BeginInvoke queues both calls to the control's thread in this order, so
                // StopLoading runs before the repaint even when CreateChart runs on a worker
                // thread.
                this.BeginInvoke(new MethodInvoker(StopLoading));
                this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));

                var m_TimeLeft = DateTime.Now.Subtract(m_timeSpend).TotalSeconds;

            }
            catch (System.Threading.ThreadAbortException)
            {
                // StopThread_CreateChart aborted the build on purpose; nothing to report.
            }
            catch (Exception ex)
            {
                // Only the message is logged. The chart may be partly configured at this point, so
                // the loading state is still ended and a repaint is queued.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                try
                {
                    // The control is checked to exist and not be disposed before anything is
                    // queued. The empty catch swallows any BeginInvoke failure, such as a window
                    // handle that has not been created.
                    if (pesgo1 != null && !pesgo1.IsDisposed)
                    {
                        this.BeginInvoke(new MethodInvoker(StopLoading));
                        this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));
                    }
                }
                catch (Exception)
                {
                }
            }
        }       

        /// <summary>
        /// Converts each FFT bin into a frequency and a scaled RMS value and appends them to
        /// MyXData and MyYData. While doing so it inserts local peaks into the ranked peak array,
        /// and it returns the largest scaled value, or 0 if none is positive. It depends on
        /// samplerate, length, m_cpgCoef and m_FrequencyUnitCoef being set by CreateChart first.
        /// </summary>
        private double PostFFT(double[] _Result2, object velocityUnitType, object accelerationUnitType, object frequencyUnitType, object velocityUnitValue, object accelerationUnitValue, object specialFFTFunction)
        {
            var velUnitType = (string)velocityUnitType;
            var accUnitType = (string)accelerationUnitType;
            var frequencyUType = (string)frequencyUnitType;

            var velUnitValue = (string)velocityUnitValue;
            var accUnitValue = (string)accelerationUnitValue;

            var tempSpecialFFTFunction = (SpecialFFTFunction)specialFFTFunction;

            m_SpecialFFTFunction = tempSpecialFFTFunction;

            double _VelocityUnitCoef = 1;

            // The unit coefficient changes only for Accelerometer_Extended sensors. Velocity with
            // unit "1" uses the inch-per-second factor. Acceleration picks a factor by the enum
            // value, and any other value keeps 1.
            if ((int)m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == (int)SensorGroups.Accelerometer_Extended)
            {
                if (tempSpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                {
                    if (velUnitType != string.Empty && Convert.ToInt32(velUnitType) == 1)
                    {
                        _VelocityUnitCoef = BLShared.InchesPerSec;
                    }
                }
                else
                {
                    if (accUnitType != string.Empty)
                    {
                        var accUnitCasted = (AccelerationUnits)Convert.ToInt32(accUnitType);

                        if (accUnitCasted == AccelerationUnits.MillimeterPerSecSquared)
                            _VelocityUnitCoef = BLShared.MillimeterPerSecSquared;
                        else if (accUnitCasted == AccelerationUnits.InchPerSecSquared)
                            _VelocityUnitCoef = BLShared.InchPerSecSquared;
                    }
                }
            }

            double _MaxY = 0;

            // For ultrasonic data the first four bins are zeroed, so they neither raise the
            // maximum nor rank as peaks. Any non-empty array must hold at least four values here.
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                if (_Result2.Length != 0)
                {
                    _Result2[0] = 0;
                    _Result2[1] = 0;
                    _Result2[2] = 0;
                    _Result2[3] = 0;
                }
            }

            // i starts at 0 and advances with index, so it is always the current bin number.
            int i = 0;

            // This equals samplerate / (2 * length). For example, a samplerate of 10000 and a
            // length of 2048 give about 2.441 per bin.
            float freqStep = (float)(2 * samplerate) / (float)(4 * length);

            for (int index = 0; index < _Result2.Length; index++)
            {
                double coef = 1;

                // For velocity, each value is divided by 2π times the bin frequency. Bin 0 is
                // skipped to avoid dividing by zero. With a step of 2.441 and i = 10, the divisor
                // is about 153.4 and coef is about 63.9.
                if (tempSpecialFFTFunction == SpecialFFTFunction.VibrationVelocity && i > 0)
                {
                    coef = 9806.7 / (2 * Math.PI * freqStep * i);
                }

                double yVal = _Result2[index] * coef * _VelocityUnitCoef;
                double y2Val = 0;

                // y2Val is the next bin scaled the same way. It is used only as the right-hand
                // neighbour in the peak test, and it stays 0 for the last bin.
                if (index < _Result2.Length - 1)
                {
                    y2Val = _Result2[index + 1] * coef * _VelocityUnitCoef;
                    y2Val = y2Val * Math.Sqrt(2.0f) / 2.0f;

                    y2Val = y2Val * m_cpgCoef;
                }

                // Multiplying by √2/2 (about 0.7071) gives the RMS value, and it is then corrected
                // by m_cpgCoef.
                yVal = yVal * Math.Sqrt(2.0f) / 2.0f;
                yVal = yVal * m_cpgCoef;

                // FreqX is the frequency before unit scaling. The ultrasonic 2500 limit below
                // compares against it, while MyXData stores the scaled value.
                float FreqX = (float)i * (float)freqStep;

                MyXData.Add(FreqX * m_FrequencyUnitCoef);

                MyYData.Add((float)yVal);

                if (yVal > _MaxY)
                {
                    _MaxY = yVal;
                }

                bool _PeakExists = false;

                // A positive value is a peak when it exceeds its neighbours, and a zero or
                // negative value when it is below them. The first bin checks only the next bin,
                // the last bin only the previous one, and interior bins both.
                if (i == 0 && _Result2.Length != 0)
                {
                    if (MyYData[i] > 0)
                    {
                        if (MyYData[i] > y2Val)
                            _PeakExists = true;
                    }
                    else
                    {
                        if (MyYData[i] < y2Val)
                            _PeakExists = true;
                    }
                }
                else if (i == _Result2.Length - 1 && _Result2.Length > 1)
                {
                    // Ultrasonic bins above 2500 in unscaled frequency are never ranked as peaks;
                    // other sensors have no limit.
                    if ((m_dynamicMeasurementNode.IsUltraSonic && FreqX <= 2500) || !m_dynamicMeasurementNode.IsUltraSonic)
                    {
                        if (MyYData[i] > 0)
                        {
                            if (MyYData[i] > MyYData[i - 1])
                                _PeakExists = true;
                        }
                        else
                        {
                            if (MyYData[i] < MyYData[i - 1])
                                _PeakExists = true;
                        }
                    }
                }
                else
                {
                    if ((m_dynamicMeasurementNode.IsUltraSonic && FreqX <= 2500) || !m_dynamicMeasurementNode.IsUltraSonic)
                    {
                        if (MyYData[i] > 0)
                        {
                            if (MyYData[i] > MyYData[i - 1] && MyYData[i] > y2Val)
                                _PeakExists = true;
                        }
                        else
                        {
                            if (MyYData[i] < MyYData[i - 1] && MyYData[i] < y2Val)
                                _PeakExists = true;
                        }
                    }
                }

                if (_PeakExists == true)
                {
                    // The array is kept in descending |Y| order. The new peak goes into the first
                    // slot with a smaller magnitude, lower entries shift down one and the last is
                    // dropped. Equal magnitudes do not displace. For example, [5,3,1] with a new 4
                    // becomes [5,4,3].
                    for (int h = 0; h < m_highestPeaksInAllSamplesArray.Count(); h++)
                    {
                        if (Math.Abs(MyYData[i]) > Math.Abs(m_highestPeaksInAllSamplesArray[h].Y))
                        {
                            for (int j = m_highestPeaksInAllSamplesArray.Count() - 1; j > h; j--)
                            {
                                m_highestPeaksInAllSamplesArray[j] = m_highestPeaksInAllSamplesArray[j - 1];
                            }

                            m_highestPeaksInAllSamplesArray[h].Y = MyYData[i];
                            m_highestPeaksInAllSamplesArray[h].X = MyXData[i];
                            break;
                        }
                    }
                }


                i++;
            }



            return _MaxY;
        }

        #region Mean

        /// <summary>
        /// Returns the arithmetic mean. An empty array divides 0 by 0 and gives NaN.
        /// </summary>
        public double Mean(double[] x)
        {
            double sum = 0.0;
            for (int i = 0; i < x.Length; ++i)
            {
                sum += x[i];
            }
            return sum / (double)x.Length;
        }

        #endregion Mean

        #region Autocorrelation

        /// <summary>
        /// Returns normalized autocorrelation for lags 0 to n/2 − 1. An array of fewer than two
        /// values returns an empty result.
        /// </summary>
        public double[] Autocorrelation(double[] x)
        {
            double mean = Mean(x);
            double[] autocorrelation = new double[x.Length / 2];

            for (int lag = 0; lag < autocorrelation.Length; ++lag)
            {
                double sum = 0.0, denom = 0.0;
                // Only pairs with both indices inside the array are summed. For example, [1,2,3,4]
                // at lag 1 sums (-1.5)(-0.5) + (-0.5)(0.5) + (0.5)(1.5) = 1.25.
                for (int i = 0; i < x.Length - lag; ++i)
                {
                    double val = x[i] - mean;
                    // Because i + lag is always below x.Length, the modulo never wraps.
                    sum += val * (x[(i + lag) % x.Length] - mean);
                    denom += val * val;
                }
                // The denominator uses the same n − lag deviations, so lag 0 is 1 and the example
                // above gives 1.25 / 2.75 ≈ 0.455. Constant input makes it 0, giving NaN.
                autocorrelation[lag] = sum / denom;
            }
            return autocorrelation;
        }

        #endregion Autocorrelation
    }
}
