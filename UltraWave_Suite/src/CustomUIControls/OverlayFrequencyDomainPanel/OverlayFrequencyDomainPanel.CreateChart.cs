/*
 * Builds a frequency-domain chart in a ProEssentials scientific graph from a WAV stream. The
 * header supplies the channel count, sample rate and bit depth. The samples are windowed, scaled
 * by sensor group and gain, passed through FftC2C and converted to an amplitude per frequency bin.
 * Local maxima are ranked into the fixed-size m_highestPeaksInAllSamplesArray and drawn as
 * numbered annotations. CreateChart applies CreateSimpleSGraph's base style first and then
 * overrides parts of it, so that order matters. CreateOverlayChart loads the unit settings into
 * fields that CreateChart reads, then starts the overlay work on a new thread.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using static UltraWave_Suite.Sensor.SensorBusinessLogic;
using UltraWave_Suite.SystemConfig;

using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using UltraWave_Suite.Measurement;

using System.Windows.Forms;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using System.Collections.Concurrent;

namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    public partial class OverlayFrequencyDomainPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Sets the base look of pesgo1: spline plotting, a dotted grid, zooming in both
        /// directions, shadows, bold Arial labels, Direct3D rendering at 600 DPI, and a one-line
        /// legend with a single blue subset. CreateChart calls it right after Reset and
        /// Reinitialize and then overrides several of these values, so a change made here may have
        /// no visible effect. The X-axis label comes from m_FrequencyUnitValue, which must already
        /// be set.
        /// </summary>
        void CreateSimpleSGraph()
        {
            // Turn on side scrolling and MouseUp drawing
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingY = true;

            // Adjust SPLINE and AREA options
            pesgo1.PePlot.Option.BarGlassEffect = true;
            pesgo1.PePlot.Option.AreaGradientStyle = PlotGradientStyle.PlainLeftRight;
            pesgo1.PePlot.Option.AreaBevelStyle = BevelStyle.All;

            pesgo1.PePlot.Option.SplineGradientStyle = PlotGradientStyle.Induced;
            pesgo1.PePlot.Option.SplineBevelStyle = SplineBevelStyle.All;
            pesgo1.PePlot.Option.AreaBorder = 1;

            // Add drop shadow
            pesgo1.PeConfigure.PrepareImages = true;
            pesgo1.PePlot.DataShadows = DataShadows.Shadows;

            // Turn off the Focal Rectangle where not needed
            pesgo1.PeUserInterface.Allow.FocalRect = false;

            pesgo1.PePlot.Method = SGraphPlottingMethod.Spline;

            pesgo1.PeGrid.LineControl = GridLineControl.Both;
            pesgo1.PeGrid.Style = GridStyle.Dot;

            // Turn on Zooming
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
            pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Transparent;

            pesgo1.PeString.MainTitle = "";           // But Turn Off The Main Title
            pesgo1.PeString.SubTitle = " ";           // But Turn Off The Sub Title

            // Y-Axis Title
            pesgo1.PeString.YAxisLabel = "";

            // X-Axis Title
            pesgo1.PeString.XAxisLabel = m_FrequencyUnitValue;

            // Turn off the Legend Labels
            pesgo1.PeString.SubsetLabels[0] = "";
            
            // Only subset 0 is configured because CreateChart sets the chart to hold a single
            // subset.
            pesgo1.PeColor.SubsetColors[0] = System.Drawing.Color.DodgerBlue;

            // Change the Legend Symbols to Solid Lines
            pesgo1.PeLegend.SubsetLineTypes[0] = LineType.MediumSolid;

            // Turn on Simple symbols and Simple Lines in the Legend
            pesgo1.PeLegend.SimplePoint = true;     // Draw simple Legend Point Symbols
            pesgo1.PeLegend.SimpleLine = true;      // Draws simple Legend Line  Symbols

            // Change the legend style to One Line
            pesgo1.PeLegend.Style = LegendStyle.OneLine;

            // To prevent multiple axes usage
            pesgo1.PeGrid.Option.MultiAxisStyle = MultiAxisStyle.AutoDetect;

            pesgo1.PePlot.Option.GradientBars = 8; //  For Bar Only

            // Add Some Drop shadows
            pesgo1.PeConfigure.TextShadows = TextShadows.Shadows;

            // Bold the Text
            pesgo1.PeFont.MainTitle.Bold = true;                  // Bold The Main Title
            pesgo1.PeFont.SubTitle.Bold = true;                   // Bold The Sub  Title          
            pesgo1.PeFont.Label.Bold = true;                      // But Bold The Axis And Legend Labels
            pesgo1.PeFont.Label.Font = "Arial";                   // But Give Them A Different Font 
            pesgo1.PePlot.Option.LineShadows = true;

            pesgo1.PeFont.FontSize = FontSize.Large;

            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeData.Precision = DataPrecision.ThreeDecimals;
            pesgo1.PeFont.Fixed = true;
            pesgo1.PeColor.BitmapGradientMode = true;
            pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;

            // Speed Up Drawing with High Quality Labels (Vector)
            pesgo1.PeSpecial.DpiX = 600;
            pesgo1.PeSpecial.DpiY = 600;

            pesgo1.PeConfigure.RenderEngine = RenderEngine.Direct3D;
            pesgo1.PeConfigure.AntiAliasGraphics = true;
            pesgo1.PeConfigure.AntiAliasText = true;

            // Add a border
            pesgo1.PeConfigure.BorderTypes = TABorder.RaisedLight;

            // Add Some Tick Marks
            pesgo1.PeGrid.Option.ShowTickMarkY = ShowTickMarks.TicksOutside;
            pesgo1.PeGrid.Option.ShowTickMarkX = ShowTickMarks.TicksOutside;

            pesgo1.ForeColor = System.Drawing.Color.Black;
            pesgo1.PeColor.Text = System.Drawing.Color.Black;
            pesgo1.PeFont.Label.Bold = true;                                   // But Bold The Axis And Legend Labels
            pesgo1.PeFont.Label.Font = "Arial";                                // But Give Them A Different Font
            // Label bold and font repeat the settings above, and this NoShadows assignment
            // replaces the earlier TextShadows.Shadows, because the last assignment wins.
            pesgo1.PeConfigure.TextShadows = TextShadows.NoShadows;
        }

        /// <summary>
        /// Draws one spectrum. Each argument arrives as object and is cast directly, so callers
        /// must pass ints for numberOfSamples and measurementId, strings for the four unit
        /// arguments, a MeasurementNode and a SpecialFFTFunction; any other type throws
        /// InvalidCastException. The stream must hold a 44-byte WAV header followed by the samples,
        /// and it is kept in the fields fs and r. The method reads m_FrequencyUnitType,
        /// m_FrequencyUnitValue, m_dynamicMeasurementNode, m_amplification and m_lsbValue without
        /// assigning them, so they must be set before the call.
        /// </summary>
        public void CreateChart(Stream waveFileStream, object dynamicMeasurementNode, object measurementId, object numberOfSamples, object velocityUnitType, object accelerationUnitType, object velocityUnitValue, object accelerationUnitValue, object specialFFTFunction)
        {
            m_numberOfSamples = (int)numberOfSamples;
            m_measurementId = (int)measurementId;

            string _VelocityUnitType = (string)velocityUnitType;
            string _AccelerationUnitType = (string)accelerationUnitType;

            string _VelocityUnitValue = (string)velocityUnitValue;
            string _AccelerationUnitValue = (string)accelerationUnitValue;

            bool isEvenArray = false;

            // Zeroes every peak slot, so each call ranks from scratch. A slot at zero is replaced
            // only by a peak of strictly larger magnitude. This runs before the null check below,
            // so the slots are cleared even when nothing is drawn.
            for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
            {
                m_highestPeaksInAllSamplesArray[i] = new PointF(0, 0);
            }

            if (pesgo1 == null)
                return;

            // Resetting and reinitializing before CreateSimpleSGraph lays the base style over a
            // fresh chart configuration. Fields of this class, such as m_vertLinesCounter, keep
            // their values.
            pesgo1.PeFunction.Reset();
            pesgo1.PeFunction.Reinitialize();
            pesgo1.PeConfigure.PrepareImages = true;
            CreateSimpleSGraph();

            AddCustomMenu();

            // This argument is used only for the Y-axis label at the end; every sensor and
            // ultrasonic check above that label uses the m_dynamicMeasurementNode field instead.
            MeasurementNode _MeasurementNode = (MeasurementNode)dynamicMeasurementNode;

            FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction _SpecialFFTFunction = (FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction)specialFFTFunction;
            m_SpecialFFTFunction = _SpecialFFTFunction;

            fs = waveFileStream;
            r = new BinaryReader(fs);

            // Standard WAV header offsets: byte 22 holds the 16-bit channel count, byte 24 the
            // 32-bit sample rate and byte 34 the 16-bit bits per sample, and the sample data
            // starts at byte 44.
            fs.Position = 22;
            channel = r.ReadInt16(); // channel

            fs.Position = 24;
            samplerate = r.ReadInt32(); // Sample Rate

            fs.Position = 34;
            bitspersample = r.ReadInt16(); // bits pr. sample, 8-bit=8, 16-bit=16, etc.

            // Counts the frames after the header by dividing the data bytes by the bytes per
            // frame. For example, a 16-bit mono file of 2092 bytes gives (2092 - 44) / 2 = 1024.
            // The divisor is a double, so the result is fractional when the data size does not
            // divide evenly.
            length = (int)(fs.Length - 44) / (bitspersample / 8.0 * channel);

            // A file one frame longer than the expected sample count is treated as holding exactly
            // m_numberOfSamples. isEvenArray then moves the read start from byte 44 to 46, which
            // skips that extra leading 16-bit value.
            if (length == m_numberOfSamples + 1)
            {
                length = m_numberOfSamples;
                isEvenArray = true;
            }

            // avgbytes is the number of bytes per second and secs is the duration. For example,
            // 25600 Hz 16-bit mono gives 51200 bytes per second, so 25600 frames last 1 s. Neither
            // value is read again in this method.
            avgbytes = samplerate * (bitspersample / 8.0 * channel);

            secs = length * (bitspersample / 8.0 * channel) / avgbytes;

            fs.Position = 44;

            // if there are even number of samples, then the wave file has to have lenghts as //xxxxxxxx0 -> in this case, the first 2 bytes must be skipped
            if (isEvenArray)
            {
                fs.Position = 46;
            }

            // a becomes the smallest power of two at least as large as length. Dividing by
            // 0.693147181 (ln 2) turns Math.Log into log2, Ceiling rounds it up, and doubling 2
            // logVal-1 times gives 2^logVal. For example, length 1000 gives log2 ≈ 9.97, so logVal
            // is 10 and a is 1024. For length 1, logVal is 0, the loop does not run and a stays 2.
            int a = 2;

            int logVal = (int)Math.Ceiling(Math.Log(length) / 0.693147181);

            for (int i = 1; i < logVal; i++)
            {
                a = a + a;
            }

            // Both plot arrays have the padded size a. Entries the main loop does not write stay 0
            // and are still passed to the chart.
            MyYData = new float[a];
            MyXData = new float[a];

            int b = a;
            // pointsec is the sample rate divided by a. Together with b = a it sets how many bins
            // the main loop processes.
            pointsec = (double)samplerate / a;

            // The window gets a entries, but the sample loop reads only the first length of them.
            fWindow = new double[a];
            Make_Window_Wave(a);
            Make_CPG_and_ENBW_Coef();


            // m_isManual is set only when m_amplification has no value, and nothing in this method
            // clears it, so once true it stays true on later calls.
            if (!m_amplification.HasValue)
            {
                m_isManual = true;
            }

            // The length is truncated to int for the array size, and one windowed sample is stored
            // per frame.
            double[] buffer1 = new double[(int)length];

            for (int i = 0; i < length; i++)
            {
                // Each sample is read as a 16-bit value, whatever bitspersample says. In manual
                // mode the raw magnitude is windowed as it is. Otherwise the value is divided by
                // 65535, multiplied by m_lsbValue and divided by 10^(gain/20), the linear factor
                // of a gain in decibels; for example, 20 dB divides by 10. Ultrasound_Extended
                // takes the absolute value and multiplies by 1,000,000. Accelerometer_Extended
                // keeps the sign and divides by 0.1. For any other sensor group nothing is read,
                // so the entry stays 0 and the stream does not advance.
                if (m_isManual)
                {
                    buffer1[i] = Math.Abs((double)r.ReadInt16()) * fWindow[i];
                }
                else
                {
                    if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                    {
                        buffer1[i] = (Convert.ToDouble(Math.Abs((double)r.ReadInt16())) / 65535 * m_lsbValue / Math.Pow(10, Convert.ToDouble(m_amplification) / 20) * 1000000) * fWindow[i];
                    }

                    if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        buffer1[i] = ((Convert.ToDouble(r.ReadInt16()) / 65535 * m_lsbValue) / Math.Pow(10, Convert.ToDouble(m_amplification) / 20)) * fWindow[i] / 0.1;
                    }
                }
            }

            // Dropping the window reference here and calling GC.Collect after the transform lets
            // the large arrays be reclaimed early.
            fWindow = null;

            double[] y;
            y = FftC2C(buffer1, true);
            GC.Collect();

            // sensorGroupCoef stays 1 unless the sensor is Accelerometer_Extended and a matching
            // unit is selected. Unit types are integer strings, and the empty-string checks keep
            // Convert.ToInt32 from throwing FormatException when a setting is unset.
            double sensorGroupCoef = 1;

            if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
            {
                if (_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.VibrationVelocity)
                {
                    // Velocity Unit Conversion
                    if (_VelocityUnitType != string.Empty && Convert.ToInt32(_VelocityUnitType) == (int)VelocityUnits.InchPerSecond)
                    {
                        sensorGroupCoef = BLShared.InchesPerSec;
                    }
                }
                else
                {
                    // Acceleration Unit Conversion
                    if (_AccelerationUnitType != string.Empty)
                    {
                        // Any acceleration unit other than the two tested below leaves the
                        // coefficient at 1.
                        SensorBusinessLogic.AccelerationUnits _AccelerationUnitType1 = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(_AccelerationUnitType);

                        if (_AccelerationUnitType1 == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                        {
                            sensorGroupCoef = BLShared.MillimeterPerSecSquared;
                        }

                        if (_AccelerationUnitType1 == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                        {
                            sensorGroupCoef = BLShared.InchPerSecSquared;
                        }
                    }
                }
            }


            // remove first 4 data points if Ultrasound Path, formula: type 0x0E00 only
            if ((m_dynamicMeasurementNode.IsUltraSonic) && (y.Length != 0))
            {

                // For ultrasonic measurements the four lowest bins are zeroed, so they neither
                // raise maxY nor rank as peaks. A non-empty y must therefore hold at least four
                // entries.
                y[0] = 0;
                y[1] = 0;
                y[2] = 0;
                y[3] = 0;

            }



            // maxY starts at 0, so if no scaled value is positive the Y scale set later runs from
            // 0 to 0.
            double maxY = 0;

            for (int i = 0; i < (y.Length); i++)
            {

                double multiplicationCoeficients = 1;

                // Only bins with pointsec * i below a are processed, and since pointsec =
                // samplerate / a this means i < a² / samplerate. For example, a = 1024 and
                // samplerate 25600 give pointsec 25, so bins 0 to 40 are handled. Every other bin
                // keeps 0 for X and Y.
                if ((float)pointsec * i < b)
                {
                    if (_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.VibrationVelocity)
                    {
                        // For vibration velocity, each bin is multiplied by 9806.7 and divided by
                        // 2π times its frequency, (samplerate / length) * i. Bin 0 keeps
                        // multiplier 1, which avoids a division by zero. For example, samplerate
                        // 25600 and length 2560 give 10 Hz steps, so bin 5 gets 9806.7 / (2π·50) ≈
                        // 31.2.
                        if (i > 0)
                        {
                            multiplicationCoeficients = 9806.7 / (2 * Math.PI * (samplerate / length) * i);
                        }
                    }

                    double result = y[i] * multiplicationCoeficients * sensorGroupCoef;

                    // Get Y for second value
                    double resultSecond = 0;
                    // The next bin is scaled with this bin's multiplier rather than its own, and
                    // it serves only as the right-hand neighbour in the peak test. For the last
                    // bin, resultSecond stays 0.
                    if (i < y.Length - 1)
                    {
                        resultSecond = y[i + 1] * multiplicationCoeficients * sensorGroupCoef;
                        resultSecond *= Math.Sqrt(2) / 2;
                        resultSecond *= m_cpgCoef; // CPG coef
                    }

                    // Both the current and next values are multiplied by √2/2 (about 0.707) and by
                    // m_cpgCoef, so the peak comparison uses matching scaling.
                    result *= Math.Sqrt(2) / 2;
                    result *= m_cpgCoef; // CPG coef

                    // The bin frequency is samplerate·i / (2·y.Length). The product is formed as
                    // ulong so it cannot overflow int before the float division. For example,
                    // samplerate 25600, y.Length 1024 and i = 10 give 512000 / 4096 = 125. The
                    // 2300 limit below is compared against this unconverted myResult, not against
                    // the unit-scaled X value.
                    float myResult = (float)((2UL * (ulong)samplerate) * (ulong)i) / (4 * y.Length);

                    MyXData[i] = myResult * m_FrequencyUnitCoef;
                    MyYData[i] = (float)result;

                    if (result > maxY)
                    {
                        maxY = result;
                    }

                    // Despite its name, shouldBeSkipped marks a local extreme that enters the peak
                    // ranking: a positive value above its neighbours, or a zero or negative value
                    // below them. The first bin is compared only with the next one, and the last
                    // bin only with the previous one.
                    bool shouldBeSkipped = false;

                    if (i == 0 && y.Length != 0) // if the current index is first element and y.Lenght != 0
                    {
                        if (MyYData[i] > 0)
                        {
                            if ((MyYData[i] > (resultSecond)))
                            {
                                shouldBeSkipped = true;
                            }
                        }
                        else
                        {
                            if ((MyYData[i] < (resultSecond)))
                            {
                                shouldBeSkipped = true;
                            }
                        }
                    }
                    else if (i == y.Length - 1 && y.Length > 1) // if it is last element and y.length > 1, then the element before must be bigger
                    {
                        // For ultrasonic measurements, only bins whose myResult is at most 2300
                        // can become peaks; other measurements have no limit. Because && binds
                        // tighter than ||, this reads as (ultrasonic and ≤ 2300) or not
                        // ultrasonic.
                        if (m_dynamicMeasurementNode.IsUltraSonic && myResult <= 2300 || !m_dynamicMeasurementNode.IsUltraSonic)
                        {
                            if (MyYData[i] > 0)
                            {
                                if (MyYData[i] > MyYData[i - 1])
                                {
                                    shouldBeSkipped = true;
                                }
                            }
                            else
                            {
                                if (MyYData[i] < MyYData[i - 1])
                                {
                                    shouldBeSkipped = true;
                                }
                            }

                        }

                    }
                    else if ((m_dynamicMeasurementNode.IsUltraSonic && myResult <= 2300) || !m_dynamicMeasurementNode.IsUltraSonic) // else do normal operation
                    {
                        if (MyYData[i] > 0)
                        {
                            if (MyYData[i] > MyYData[i - 1] && MyYData[i] > (resultSecond))
                            {
                                shouldBeSkipped = true;
                            }
                        }
                        else
                        {
                            if (MyYData[i] < MyYData[i - 1] && MyYData[i] < (resultSecond))
                            {
                                shouldBeSkipped = true;
                            }
                        }
                    }

                    if (shouldBeSkipped)
                    {
                        // Keeps the peak array sorted by descending magnitude. The code finds the
                        // first slot with a smaller |Y|, shifts the later slots down by one and
                        // lets the smallest fall off the end. For example, magnitudes 5, 3, 0 plus
                        // a new peak of 4 give 5, 4, 3. An equal magnitude does not displace an
                        // entry, so the earlier bin keeps its place.
                        for (int h = 0; h < m_highestPeaksInAllSamplesArray.Count(); h++)
                        {
                            if (Math.Abs(MyYData[i]) > Math.Abs(m_highestPeaksInAllSamplesArray[h].Y))
                            {
                                for (int s = m_highestPeaksInAllSamplesArray.Count() - 1; s > h; s--)
                                {
                                    m_highestPeaksInAllSamplesArray[s] = m_highestPeaksInAllSamplesArray[s - 1];
                                }

                                m_highestPeaksInAllSamplesArray[h].Y = MyYData[i];
                                m_highestPeaksInAllSamplesArray[h].X = MyXData[i];

                                break;
                            }
                        }
                    }
                }
            }

            ShowHighestPeakValues();

            // m_highestPeakIndex records where this chart's peak annotations start.
            // m_vertLinesCounter is not reset here and grows by the number of slots on each call.
            // Every slot is drawn, including slots still at (0, 0) when fewer peaks were found.
            m_highestPeakIndex = m_vertLinesCounter;

            for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
            {
                DrawHighPeakAnnotation(("#" + (i + 1).ToString()), m_highestPeaksInAllSamplesArray[i].X, m_highestPeaksInAllSamplesArray[i].Y, m_vertLinesCounter);
                m_vertLinesCounter++;
            }

            pesgo1.PeData.Subsets = 1;                // Create One Subsets
            // The point count is a, the padded size, so the zero entries past the processed bins
            // are included.
            pesgo1.PeData.Points = MyYData.Count();

            pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax; // We Need To Set Both the Minimum and the Maximum
            // The top of the Y scale adds 15% headroom, so maxY 200 gives 230, and the bottom is
            // fixed at 0.
            pesgo1.PeGrid.Configure.ManualMaxY = maxY * 1.15;
            pesgo1.PeGrid.Configure.ManualMinY = 0;

            // Only the X maximum is fixed, and its value depends on the measurement and on whether
            // the frequency unit setting is Hertz. In Hertz it is 13800 for ultrasonic, 60000 for
            // SoftID 0x0E01 and 600000 for 0x0E02. Otherwise it is 2300, 1000 and 10000. An empty
            // unit setting or any other SoftID sets no ManualMaxX here.
            pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Max; // We Need To Set Only the Maximum

            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                if (m_FrequencyUnitType != string.Empty)
                {
                    if (Convert.ToInt32(m_FrequencyUnitType) == (int)FrequencyUnits.Hertz)
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 13800;
                    }
                    else
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 2300;
                    }
                }
            }
            else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID == "0x0E01")
            {
                if (m_FrequencyUnitType != string.Empty)
                {
                    if (Convert.ToInt32(m_FrequencyUnitType) == (int)FrequencyUnits.Hertz)
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 60000;
                    }
                    else
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 1000;
                    }
                }
            }
            else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID == "0x0E02")
            {
                if (m_FrequencyUnitType != string.Empty)
                {
                    if (Convert.ToInt32(m_FrequencyUnitType) == (int)FrequencyUnits.Hertz)
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 600000;
                    }
                    else
                    {
                        pesgo1.PeGrid.Configure.ManualMaxX = 10000;
                    }
                }
            }

            // Both arrays are handed to the chart through the native PEvsetW call with their full
            // length a, the same count set as Points.
            Api.PEvsetW(pesgo1.PeSpecial.HObject, (int)PEP.faXData, MyXData, MyXData.Count());
            Api.PEvsetW(pesgo1.PeSpecial.HObject, (int)PEP.faYData, MyYData, MyYData.Count());

            // From here the interactive settings override the base style: zooming becomes
            // horizontal only, plotting switches from spline to line, bitmap gradients and line
            // shadows go off, and the border becomes a single line.
            pesgo1.PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
            pesgo1.PeUserInterface.Cursor.MouseCursorControl = true;

            pesgo1.PeUserInterface.HotSpot.Data = true;
            pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = AnnotationHotSpot.On;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.On;

            // Turn on side Scrolling and dragging
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeUserInterface.Scrollbar.MouseWheelFunction = MouseWheelFunction.Zoom;
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;

            // Adjust Zoom Smoothness
            pesgo1.PeUserInterface.Scrollbar.MouseWheelZoomSmoothness = 5;
            pesgo1.PeUserInterface.Scrollbar.PinchZoomSmoothness = 2;

            // Adjust SPLINE and AREA options
            pesgo1.PePlot.Option.BarGlassEffect = true;

            // Show the Zoom Window
            pesgo1.PePlot.ZoomWindow.Show = true;

            // Show the annotation
            pesgo1.PeAnnotation.Line.XAxisZoomWindow[0] = AnnotationZoomWindow.On;

            // Turn on Annotations In Zoom Window
            pesgo1.PePlot.ZoomWindow.ShowAnnotations = true;

            pesgo1.PePlot.Method = SGraphPlottingMethod.Line;

            pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;


            // Keep Zow Window On The Zoom
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;

            // Turn Off Plot Customization From Menu
            pesgo1.PeUserInterface.Dialog.PlotCustomization = false;

            // Turn on the cursor with prompts
            pesgo1.PeUserInterface.Cursor.PromptTracking = true;
            pesgo1.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues;

            // Speed Up Drawing
            pesgo1.PeUserInterface.Cursor.PromptLocation = CursorPromptLocation.Upper_Left;
            pesgo1.PeData.SpeedBoost = 10;                // Range Is 1 (None) to 10

            // Change the min/max padding of the autoscale numbers
            pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;

            // Turn Off Image + Vector Font Gradient To Improve Screen Refresh Speed
            pesgo1.PeColor.BitmapGradientMode = false;
            pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;

            // Turn on the Cache Bitmap for faster repaint 
            pesgo1.PeUserInterface.Allow.FocalRect = false;
            pesgo1.PeConfigure.PrepareImages = true;
            pesgo1.PeConfigure.CacheBmp = true;

            pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Transparent;

            pesgo1.PeData.AutoScaleData = false;

            pesgo1.PePlot.SubsetLineTypes[0] = LineType.ThinSolid;
            pesgo1.PePlot.Option.LineShadows = false;

            pesgo1.PeGrid.Option.CustomGridNumbersX = true;    // East-West Numbers


            pesgo1.PeAnnotation.Show = true;           // Turn On Both Annotations
            pesgo1.PeAnnotation.Graph.Show = true;    // Turn On The Graph Annotation Only

            pesgo1.PeData.Filter2D = Filter2D.Smooth;

            pesgo1.PeConfigure.Composite2D3D = Composite2D3D.Overlapped;

            pesgo1.PeFunction.Force3dxNewColors = true;
            pesgo1.PeFunction.Force3dxVerticeRebuild = true;

            pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;

            // Menu Settings
            pesgo1.PeUserInterface.Menu.ViewingStyle = MenuControl.Hide;
            // The menu entries for border, font size, precision, shadows, grid and customization
            // are hidden, along with the viewing-style entry above.
            pesgo1.PeUserInterface.Menu.BorderType = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.FontSize = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.DataPrecision = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.DataShadow = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridBold = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridInFront = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridLine = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.GridBands = MenuControl.Hide;
            pesgo1.PeUserInterface.Menu.CustomizeDialog = MenuControl.Hide;

            // A non-ultrasonic measurement whose function is neither Acceleration nor
            // VibrationVelocity keeps the empty Y label set by CreateSimpleSGraph.
            if (_MeasurementNode.IsUltraSonic)
            {
                pesgo1.PeString.YAxisLabel = "µV² (env. PSP RMS)";
            }
            else
            {
                if (_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.Acceleration)
                {
                    pesgo1.PeString.YAxisLabel = _AccelerationUnitValue;
                }
                else if (_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.VibrationVelocity)
                {
                    pesgo1.PeString.YAxisLabel = _VelocityUnitValue;
                }
            }

            // These flags are set again right before ReinitializeResetImage, after all the
            // settings in this method are in place.
            pesgo1.PeFunction.Force3dxNewColors = true;
            pesgo1.PeFunction.Force3dxVerticeRebuild = true;
            pesgo1.PeFunction.ReinitializeResetImage();



            // BeginInvoke posts both calls to the control's thread without waiting, so this method
            // can run on a worker thread. StopLoading is queued first and runs before Refresh. The
            // control's handle must already exist.
            BeginInvoke(new MethodInvoker(StopLoading));
            BeginInvoke(new MethodInvoker(pesgo1.Refresh));
        }

        /// <summary>
        /// Reads the velocity, acceleration and frequency unit settings and unit names on the
        /// calling thread and stores maxY. It then starts CreateOverlayChartThread on a new thread
        /// with those values and returns at once. The frequency fields are written before Start, so
        /// the new thread sees them. A later call replaces m_CreateChartThread without waiting for
        /// or stopping the earlier thread.
        /// </summary>
        public void CreateOverlayChart(List<float> sourceXValues, List<float> sourceYValues, List<WaveFile> streamToOverlayList, int sourceSamplerate, object dynamicMeasurementNode, int sourceMeasurementId, object specialFFTFunction, double maxY)
        {
            SysConfigBusinessLogic _SysConfigBusinessLogic = new SysConfigBusinessLogic();
            string _VelocityUnitType = _SysConfigBusinessLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
            string _AccelerationUnitType = _SysConfigBusinessLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
            m_FrequencyUnitType = _SysConfigBusinessLogic.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FrequencyUnit);
            m_FrequencyUnitValue = SensorBusinessLogic.FrequencyUnit();

            string _VelocityUnitValue = SensorBusinessLogic.VelocityMeasureUnit();
            string _AccelerationUnitValue = SensorBusinessLogic.AccelerationMeasureUnit();

            m_maxY = maxY;

            // The lambda captures the arguments and the locally read unit strings, so the worker
            // thread does not read the settings itself.
            m_CreateChartThread = new Thread(() =>
            {

                CreateOverlayChartThread(sourceXValues, sourceYValues, streamToOverlayList, sourceSamplerate, dynamicMeasurementNode, sourceMeasurementId, _VelocityUnitType, _AccelerationUnitType, _VelocityUnitValue, _AccelerationUnitValue, specialFFTFunction);

            });
            m_CreateChartThread.Start();
        }
    }
}
