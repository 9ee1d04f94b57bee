/*
 * Computes magnitude spectra through the fftw interop wrappers and a managed radix-2 FFT, builds
 * window arrays and matching coefficient pairs from a configured window name, and handles several
 * chart UI events on the pesgo1 chart. The window name is read from SysConfigBusinessLogic on
 * every call and falls back to "RECTANGLE". Make_Window_Wave fills fWindow and
 * Make_CPG_and_ENBW_Coef sets m_cpgCoef and m_enbwCoef, both keyed on that same name. FFTDb writes
 * the fields n and nu, and BitReverse reads nu, so BitReverse gives meaningful results only inside
 * or after an FFTDb call. The UI handlers redraw annotations or axis limits, then call
 * ReinitializeResetImage before refreshing the chart.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.FFT;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;
using System.Linq;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel : UserControl
    {
        #region Public Methods

        /// <summary>
        ///     gets data from an array in which stored saved comments points and shows them on a chart
        /// </summary>
        /// <param name="type">  </param>
        private void ShowSavedPointComments(SensorBusinessLogic.SensorGroups type)
        {
            try
            {
                // A null comment list draws nothing and raises no exception.
                if (m_CmtList != null)
                {
                    // The y multiplier stays 1, so stored values are drawn as they are, unless a
                    // unit setting below picks another factor.
                    double accelOrVeloCoef = 1;

                    // Unit conversion only happens for a non-empty list and the
                    // Accelerometer_Extended group; every other group keeps the factor 1.
                    if (m_CmtList.Count() > 0 && type == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                    {
                        // In velocity mode only the inch-per-second velocity setting changes the
                        // factor; any other stored velocity unit leaves it at 1.
                        if (m_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                        {
                            SysConfigBusinessLogic cls = new SysConfigBusinessLogic();

                            string unit = cls.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);

                            if (unit != string.Empty && Convert.ToInt32(unit) == (int)SensorBusinessLogic.VelocityUnits.InchPerSecond)
                            {
                                accelOrVeloCoef = BLShared.InchesPerSec;
                            }
                        }
                        else
                        {
                            SysConfigBusinessLogic cls = new SysConfigBusinessLogic();

                            // In any mode other than velocity, the stored acceleration unit
                            // decides the factor.
                            string unit = cls.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);

                            if (unit != string.Empty)
                            {
                                // Only the mm/s² and in/s² units map to a factor; any other stored
                                // unit number leaves the factor at 1.
                                SensorBusinessLogic.AccelerationUnits measType = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(unit);
                                if (measType == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
                                {
                                    accelOrVeloCoef = BLShared.MillimeterPerSecSquared;
                                }
                                else if (measType == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
                                {
                                    accelOrVeloCoef = BLShared.InchPerSecSquared;
                                }
                            }
                        }
                    }

                    // This multiplier is applied to every x coordinate; it stays 1 unless the
                    // frequency unit setting is Hertz.
                    int tempRate = 1;
                    // The empty check guards Convert.ToInt32; a non-numeric value throws and is
                    // rethrown below as GARRALIAException.
                    if (m_FrequencyUnitType!= string.Empty && Convert.ToInt32(m_FrequencyUnitType) == (int)SensorBusinessLogic.FrequencyUnits.Hertz)
                    {
                        tempRate = 60;
                    }
                    for (int i = 0; i < m_CmtList.Count; i++)
                    {
                        // The x value is scaled by 1000 and by tempRate, and y by the unit factor.
                        // For example, a peak x of 0.25 gives 0.25*1000*60 = 15000 under Hertz, or
                        // 250 otherwise. Each annotation uses the current m_vertLinesCounter as
                        // its index.
                        DrawAnnotation(m_CmtList[i].CommentText, (Convert.ToDouble(m_CmtList[i].PeakXCordinate) * 1000) *  tempRate, (Convert.ToDouble(m_CmtList[i].PeakYCordinate) * accelOrVeloCoef), m_vertLinesCounter);
                        m_addingAnnotation = false;
                        m_commentCounter++;
                        // Records the index just used, then advances the counter, so each saved
                        // comment gets its own annotation slot.
                        m_pointCommentsList.Add(m_vertLinesCounter);
                        m_vertLinesCounter++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the inner message is carried into the wrapper, together with the class and
                // method names.
                throw new GARRALIAException(ex.Message, "FrequencyDomainPanel", "ShowSavedPointComments()");
            }
        }
     
        /// <summary>
        ///     changes y axis values of chart
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void tsYAxisValues_Click(object sender, EventArgs e)
        {
            try
            {
                DynamicMode dynamicMode = DynamicMode.FrequencyDomain;

                // Without a measurement node the dialog is never shown.
                if (m_dynamicMeasurementNode == null)
                {
                    return;
                }
                frmYValues mFrm = new frmYValues(dynamicMode);
                // The dialog starts with the chart's current manual Y limits.
                mFrm.MaxValue = pesgo1.PeGrid.Configure.ManualMaxY;
                mFrm.MinValue = pesgo1.PeGrid.Configure.ManualMinY;
                mFrm.ShowDialog();
                // The limits are written back only when the dialog reports a change. A cancelled
                // dialog leaves the chart untouched.
                if (mFrm.bChanged)
                {
                    pesgo1.PeGrid.Configure.ManualMaxY = mFrm.MaxValue;
                    pesgo1.PeGrid.Configure.ManualMinY = mFrm.MinValue;
                    // Reinitializing first makes the next Refresh draw with the new limits and not
                    // with the cached image.
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "FrequencyDomainPanel", "tsYAxisValues_Click(object sender, EventArgs e)");
            }
        }

        #region FFT Finction

        /// <summary>
        /// start of implemetation of stop thread "CreateChart"
        /// </summary>
        public void StopThread_CreateChart()
        {
            // Nothing is done when no thread was created or when it has already finished.
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                //make the thread stop
                stopThread_CreateChart.Set();
                // Wait until the "CreateChart" thread has quit.
                m_CreateChartThread.Abort();

                // Each pass waits up to 100 ms for thread_CreateChart_Stopped. The loop ends when
                // that event is signalled or when the thread is no longer alive.
                while (m_CreateChartThread.IsAlive)
                {
                    WaitHandle[] handles = { thread_CreateChart_Stopped };
                    if (WaitHandle.WaitAll(handles, 100, true)) break;
                    // Pumps this thread's message queue between waits, so the form keeps handling
                    // messages while it blocks here.
                    Application.DoEvents();
                }
            }
        }

        //end of implemetation of stop thread "CreateChart"

        /// <summary>
        ///     gets FFT of given signal
        /// </summary>
        /// <param name="data">  </param>
        /// <param name="real">  </param>
        /// <returns>a real signal with FFT</returns>
        private static double[] Fft(double[] data, bool real)
        {
            double[] sampleTable = new double[]{        0.0,
        31.415604,
        62.829269,
        94.239059,
        125.64304,
        157.03926,
        188.4258,
        219.80072,
        251.16208,
        282.50794,
        313.83638,
        345.14546,
        376.43325,
        407.69782,
        438.93724,
        470.14959,
        501.33293,
        532.48535,
        563.60493,
        594.68974,
        625.73786,
        656.74739,
        687.7164,
        718.64299,
        749.52526,
        780.36129,
        811.14918,
        841.88704,
        872.57297,
        903.20507,
        933.78146,
        964.30024,
        994.75955,
        1025.1575,
        1055.4922,
        1085.7618,
        1115.9644,
        1146.0982,
        1176.1613,
        1206.1518,
        1236.068,
        1265.9079,
        1295.6697,
        1325.3516,
        1354.9517,
        1384.4682,
        1413.8994,
        1443.2433,
        1472.4982,
        1501.6623,
        1530.7337,
        1559.7108,
        1588.5916,
        1617.3744,
        1646.0574,
        1674.639,
        1703.1172,
        1731.4903,
        1759.7567,
        1787.9145,
        1815.962,
        1843.8975,
        1871.7193,
        1899.4256,
        1927.0147,
        1954.485,
        1981.8347,
        2009.0621,
        2036.1657,
        2063.1436,
        2089.9943,
        2116.716,
        2143.3072,
        2169.7661,
        2196.0913,
        2222.2809,
        2248.3335,
        2274.2474,
        2300.021,
        2325.6527};



            // Real input is expanded into interleaved (re, 0) pairs, which doubles the length used
            // below.
            if (real)
            {

                data = ToComplex(data);
            }
            int dataLenth = data.Length;
            

            // One unmanaged buffer of dataLenth doubles (8 bytes each) serves as both input and
            // output of the in-place plan.
            IntPtr in_data = fftw.malloc(dataLenth * 8);
            System.Runtime.InteropServices.Marshal.Copy(data, 0, in_data, dataLenth);
            // The plan size is half the buffer length. For example, 512 real samples expand to
            // 1024 doubles and give a complex-to-real plan of size 512.
            IntPtr p = fftw.dft_c2r_1d(dataLenth / 2, in_data, in_data, fftw_flags.Estimate);

            fftw.execute(p);
            double[] fft_result = new double[dataLenth];
            // The whole buffer of dataLenth doubles is copied back.
            System.Runtime.InteropServices.Marshal.Copy(in_data, fft_result, 0, dataLenth);
            // The plan is destroyed before its buffer is freed. cleanup then releases fftw's
            // planner state, so every call plans from scratch.
            fftw.destroy_plan(p);
            fftw.free(in_data);
            fftw.cleanup();

            for (int i = 0; i < fft_result.Length; i++)
            {
                // Each value is made absolute and scaled by 2/data.Length, where data.Length is
                // the expanded length. For 1024 doubles that factor is 2/1024.
                fft_result[i] = Math.Abs(fft_result[i]) / (data.Length) * 2;

            }
            return fft_result;
        }

        /// <summary>
        /// Runs a real-to-complex fftw transform and turns the first half of its interleaved output
        /// into single-sided magnitudes, 2*|X|/length.
        /// </summary>
        private static double[] FftR2C(double[] data, bool real)
        {
            

            if (real)
            {
                data = ToComplex(data);
            }
            int dataLenth = data.Length;

            IntPtr in_data = fftw.malloc(dataLenth * 8);
            // The output buffer is twice the input length, so it can hold dataLenth interleaved
            // re/im pairs.
            IntPtr out_data = fftw.malloc(dataLenth * 2 * 8);

            System.Runtime.InteropServices.Marshal.Copy(data, 0, in_data, dataLenth);
            IntPtr p = fftw.dft_r2c_1d(dataLenth, in_data, out_data, fftw_flags.Estimate);
            
            fftw.execute(p);
            double[] fft_result = new double[dataLenth * 2];
            System.Runtime.InteropServices.Marshal.Copy(out_data, fft_result, 0, dataLenth * 2);
            fftw.destroy_plan(p);
            fftw.free(in_data);
            fftw.free(out_data);
            fftw.cleanup();

            // Holds dataLenth/2 magnitudes. With dataLenth 8, fft_result has 16 doubles and the
            // loop visits i = 0, 2, 4, 6, filling exactly 4 entries, each 2*sqrt(re²+im²)/8.
            double[] realResult = new double[dataLenth / 2];
            int result = 0;
            for (int i = 0; i < fft_result.Length / 2; i += 2)
            {
                realResult[result] = 2 * Math.Sqrt(Math.Abs(fft_result[i]) * Math.Abs(fft_result[i]) + (Math.Abs(fft_result[i + 1]) * Math.Abs(fft_result[i + 1]))) / (data.Length);
                result++;
            }

            return realResult;
        }

        /// <summary>
        /// Runs a forward complex transform of N points through the fftw_complexarray and fftw_plan
        /// wrappers. N is the length before any interleaving. The function returns N/2 magnitudes
        /// scaled like FftR2C.
        /// </summary>
        private static double[] FftR2CTest(double[] data, bool real)
        {
            
            int N = data.Length;

            double[] dataFftwIn = new double[N * 2];
            double[] dataFftwOut = new double[N * 2];

            System.Runtime.InteropServices.GCHandle arrayDataFftwIn_Handle = System.Runtime.InteropServices.GCHandle.Alloc(dataFftwIn, System.Runtime.InteropServices.GCHandleType.Pinned);
            System.Runtime.InteropServices.GCHandle arrayDataFftwOut_Handle = System.Runtime.InteropServices.GCHandle.Alloc(dataFftwOut, System.Runtime.InteropServices.GCHandleType.Pinned);
            // With real input the interleaved copy has 2N doubles, which matches the N complex
            // points the plan is built for.
            if (real)
            {
                dataFftwIn = ToComplex(data);
            }


            fftw_complexarray In = new fftw_complexarray(dataFftwIn);
            fftw_complexarray Out = new fftw_complexarray(dataFftwOut);

            fftw_plan p = fftw_plan.dft_1d(N, In, Out, fftw_direction.Forward, fftw_flags.Estimate);

            p.Execute();

            double[] csharpReal1 = Out.GetData_Double();
            
            arrayDataFftwIn_Handle.Free();
            arrayDataFftwOut_Handle.Free();

            // The loop takes the first half of the returned doubles as re/im pairs. With N = 8 and
            // 16 doubles back, it visits i = 0, 2, 4, 6 and fills all 4 entries.
            double[] result = new double[N / 2];
            int resultCounter = 0;

            for (int i = 0; i < csharpReal1.Length / 2; i += 2)
            {
                result[resultCounter] = 2 * Math.Sqrt(Math.Abs(csharpReal1[i]) * Math.Abs(csharpReal1[i]) + Math.Abs(csharpReal1[i + 1]) * Math.Abs(csharpReal1[i + 1])) / data.Length;
                resultCounter++;
            }

            return result;
        }


        /// <summary>
        /// CheckedChanged fires when the button is checked and when it is unchecked. The list is
        /// sorted only on check, but the values and annotations are redrawn in both cases.
        /// </summary>
        private void radbtn_orderByEnergy_CheckedChanged(object sender, EventArgs e)
        {

            if (radbtn_orderByEnergy.Checked)
            {
                // If the other button was checked, clearing it raises that button's handler too,
                // which redraws in whatever order the array has at that moment.
                radbtn_OrderByFrequency.Checked = false;

                // Sorting by Y descending puts the largest peak first, so it gets the label "#1".
                m_highestPeaksInAllSamplesArray = m_highestPeaksInAllSamplesArray.OrderByDescending<PointF, float>(p => p.Y).ToArray();
            }
            ShowHighestPeakValues();
            for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
            {
                // Labels run from "#1" upward. The annotation index m_highestPeakIndex + i keeps
                // the peak annotations in one consecutive block, and a redraw reuses the same
                // slots.
                DrawHighPeakAnnotation(("#" + (i + 1).ToString()), m_highestPeaksInAllSamplesArray[i].X, m_highestPeaksInAllSamplesArray[i].Y, m_highestPeakIndex + i);
            }
            pesgo1.PeFunction.ReinitializeResetImage();

            // BeginInvoke posts the chart refresh to run after this handler returns, and does not
            // redraw immediately.
            this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));

        }

        private void radbtn_OrderByFrequency_CheckedChanged(object sender, EventArgs e)
        {

            if (radbtn_OrderByFrequency.Checked)
            {
                radbtn_orderByEnergy.Checked = false;
                // Sorting by X ascending numbers the peaks from the smallest x value upward.
                m_highestPeaksInAllSamplesArray = (m_highestPeaksInAllSamplesArray.OrderBy<PointF, float>(p => p.X)).ToArray();
            }
            ShowHighestPeakValues();

            for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
            {
                DrawHighPeakAnnotation(("#" + (i + 1).ToString()), m_highestPeaksInAllSamplesArray[i].X, m_highestPeaksInAllSamplesArray[i].Y, m_highestPeakIndex + i);
            }
            pesgo1.PeFunction.ReinitializeResetImage();

            this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));

        }

        private void ultraExpandableGroupBox_indicators_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (!ultraExpandableGroupBox_indicators.Expanded)
            {
                // The expanded height is saved before shrinking the panel to the group box height,
                // so expanding can restore it.
                m_panelIndicatorsHeigth = panel_indicators.Height;
                panel_indicators.Height = ultraExpandableGroupBox_indicators.Height;
                
            }
            else
            {
                // Restores the height saved at the last collapse.
                panel_indicators.Height = m_panelIndicatorsHeigth;
            }
        }

        /// <summary>
        /// Runs a forward complex fftw transform in place. With real input it returns about half of
        /// the bins as magnitudes. Otherwise it returns every output double made absolute and
        /// scaled.
        /// </summary>
        private static double[] FftC2C(double[] data, bool real)
        {
            

            // The original sample count is kept because data may be replaced by its interleaved
            // copy, and the odd/even handling below needs the count before expansion.
            int dataLenth1 = data.Length;

            if (real)
            {
                data = ToComplex(data);
            }
            int dataLenth = data.Length;

            IntPtr in_data = fftw.malloc(dataLenth * 8);
            System.Runtime.InteropServices.Marshal.Copy(data, 0, in_data, dataLenth);
            // The plan uses dataLenth/2 complex points, so real input of M samples becomes an
            // M-point complex transform over the 2M interleaved doubles.
            IntPtr p = fftw.dft_1d(dataLenth / 2, in_data, in_data, fftw_direction.Forward , fftw_flags.Estimate);

            fftw.execute(p);
            double[] fft_result = new double[dataLenth];
            System.Runtime.InteropServices.Marshal.Copy(in_data, fft_result, 0, dataLenth);
            fftw.destroy_plan(p);
            fftw.free(in_data);
            fftw.cleanup();
            // For an odd sample count, oddChanger shortens the loop bound by one. Without it, M =
            // 7 would give (14)/2 = 7 and four passes into a 3-entry array.
            int oddChanger = 0;
                if (dataLenth1 % 2 != 0)
            {
                oddChanger = 1;
            }
            
            if (real)
            {

                // Holds M/2 magnitudes for M samples. For M = 8 the array has 4 entries; the loop
                // visits i = 0, 2, 4, 6 for bins 0..3, scaled by 2/8. For M = 7 it has 3 entries,
                // and the bound (14-1)/2 = 6 gives i = 0, 2, 4.
                double[] realResult = new double[dataLenth / 4];
                int result = 0;
                for (int i = 0; i < (fft_result.Length - oddChanger) / 2; i += 2)
                {
                    realResult[result] = 2 * Math.Sqrt(Math.Abs(fft_result[i]) * Math.Abs(fft_result[i]) + Math.Abs(fft_result[i + 1]) * Math.Abs(fft_result[i + 1])) / ((double)data.Length / 2);
                    result++;
                }
                if (dataLenth1 % 2 == 0)
                {
                    // For an even M, the last entry (index M/2-1) is overwritten with the
                    // magnitude of bin M-1, divided by M without the factor 2. For M = 8,
                    // realResult[3] becomes |X7|/8.
                    realResult[(dataLenth1 - 1) / 2] = Math.Sqrt(Math.Abs(fft_result[(dataLenth1 - 1) * 2]) * Math.Abs(fft_result[(dataLenth1 - 1)*2]) + Math.Abs(fft_result[(dataLenth1 - 1) * 2+1]) * Math.Abs(fft_result[(dataLenth1 - 1) * 2 + 1])) / (data.Length/2);
                }

                return realResult;
            }

            // Without the real flag no magnitudes are formed: each interleaved double is made
            // absolute and scaled by 2/length on its own.
            for (int i = 0; i < fft_result.Length; i++)
            {
                fft_result[i] = Math.Abs(fft_result[i]) / (data.Length) * 2;

            }
            return fft_result;
        }

        /// <summary>
        /// Runs fftw's RODFT00 real-to-real transform of N points in place and scales the absolute
        /// outputs by 2/N. Any exception yields an empty array instead of propagating.
        /// </summary>
        private double[] Fft(double[] data)
        {
            try
            {
                
              int N = data.Length;

              IntPtr in_data = fftw.malloc(N * 8);
              System.Runtime.InteropServices.Marshal.Copy(data, 0, in_data, N);
              IntPtr p = fftw.r2r_1d(N, in_data, in_data, fftw_kind.RODFT00, fftw_flags.Estimate);

              fftw.execute(p);
              double[] fft_result = new double[N];
              System.Runtime.InteropServices.Marshal.Copy(in_data, fft_result, 0, N);
              fftw.destroy_plan(p);
              fftw.free(in_data);
              fftw.cleanup();

              for (int i = 0; i < fft_result.Length; i++)
              {
                  fft_result[i] = Math.Abs(fft_result[i]) / (data.Length) * 2;

              }
              return fft_result;
          }
          catch (Exception)
          {
              // A caller sees a failure only as a result of length 0.
              double[] output=new double[0];
              return output;
          }
        }
        /// <summary>
        /// Interleaves the input with zero imaginary parts. For example, [a, b] becomes [a, 0, b,
        /// 0].
        /// </summary>
        private static double[] ToComplex(double[] real)
        {
            int N = real.Length;
            double[] complex = new double[N*2];

            for (int i = 0; i < N; i++)
            {
                complex[2 * i] = real[i];
            }
            return complex;
        }
        /// <summary>
        ///     makes an window wave
        /// </summary>
        /// <param name="length">length of wave</param>
        public void Make_Window_Wave(int length)
        {
            // Fills fWindow[0..length-1] for the window named in the settings, so fWindow must
            // hold at least length entries. The cosine formulas divide by length-1, so a length of
            // 1 gives 0/0, which is NaN.
            int n;


            SysConfigBusinessLogic cls = new SysConfigBusinessLogic();
            if (cls.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != string.Empty)
            {
                sWindowType = cls.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            }
            else
            {
                sWindowType = "RECTANGLE";
            }

            // The names are matched exactly and case-sensitively. Any other non-empty name falls
            // through to the default.
            switch (sWindowType)
            {
                case "RECTANGLE":
                    {
                        // The rectangle window leaves the samples unweighted.
                        for (n = 0; n < length; ++n)
                        {
                            fWindow[n] = 1;
                        }
                    }
                    break;

                case "HANNING":
                    {
                        for (n = 0; n < length; ++n)
                        {
                            // The weights rise from 0 at both ends to 1 at the centre. With length
                            // 5, n = 2 gives 0.5-0.5*cos(π) = 1.
                            fWindow[n] = 0.5 - 0.5 * Math.Cos(2 * Math.PI * ((double)n / (length - 1)));
                        }
                    }
                    break;

                case "HAMMING":
                    {
                        for (n = 0; n < length; ++n)
                        {
                            // The weights are 0.08 at both ends and 1 at the centre.
                            fWindow[n] = 0.54 - 0.46 * Math.Cos(2 * Math.PI * ((double)n / (length - 1)));
                        }
                    }
                    break;

                case "BLACKMAN":
                case "BLACKMAN-HARRIS":
                    {
                        for (n = 0; n < length; ++n)
                        {
                            // BLACKMAN and BLACKMAN-HARRIS share this four-term sum. At n = 0 it
                            // equals 0.35875-0.48829+0.14128-0.01168 = 0.00006.
                            fWindow[n] =
                                0.35875 - 0.48829 * Math.Cos(2 * Math.PI * ((double)n / (length - 1))) +
                                0.14128 * Math.Cos(2 * 2 * Math.PI * ((double)n / (length - 1))) -
                                0.01168 * Math.Cos(3 * 2 * Math.PI * ((double)n / (length - 1)));
                        }
                    }
                    break;

                case "FLAT_TOP":
                case "RAISED_SIN":
                    {
                        for (n = 0; n < length; ++n)
                        {
                            // FLAT_TOP and RAISED_SIN share this five-term sum. It is 0 at n = 0
                            // (1-1.93+1.29-0.388+0.028) and 4.636 at the centre of an odd length.
                            fWindow[n] = 1 - 1.93 * Math.Cos(2 * Math.PI * ((double)n / (length - 1))) +
                                         1.29 * Math.Cos(2 * 2 * Math.PI * ((double)n / (length - 1))) -
                                         0.388 * Math.Cos(3 * 2 * Math.PI * ((double)n / (length - 1))) +
                                         0.028 * Math.Cos(4 * 2 * Math.PI * ((double)n / (length - 1)));
                        }
                    }
                    break;

                case "TRIANGLE":
                    {
                        // The first half rises and the second half falls. With length 5, the
                        // values are 0, 0.5, then 1, 0.5, 0.
                        for (n = 0; n < length / 2; ++n)
                        {
                            fWindow[n] = 2 * ((double)n / (length - 1));
                        }
                        for (; n < length; ++n)
                        {
                            fWindow[n] = 2 - 2 * ((double)n / (length - 1));
                        }
                    }
                    break;
                // Unknown names get the same weights as HANNING.
                default:
                    {
                        for (n = 0; n < length; ++n)
                        {
                            fWindow[n] = 0.5 - 0.5 * Math.Cos(2 * Math.PI * ((double)n / (length - 1)));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets m_cpgCoef and m_enbwCoef for the configured window, selected by the same name
        /// lookup and "RECTANGLE" fallback as Make_Window_Wave. Both should be called for the same
        /// setting so the coefficients match fWindow.
        /// </summary>
        public void Make_CPG_and_ENBW_Coef()
        {
            SysConfigBusinessLogic cls = new SysConfigBusinessLogic();
            if (cls.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != string.Empty)
            {
                sWindowType = cls.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            }
            else
            {
                sWindowType = "RECTANGLE";
            }

            switch (sWindowType)
            {
                case "RECTANGLE":
                    {
                        m_cpgCoef = 1;
                        m_enbwCoef = 1;
                    }
                    break;

                case "HANNING":
                    {
                        m_cpgCoef = 2;
                        m_enbwCoef = 1.5;
                    }
                    break;

                case "HAMMING":
                    {
                        m_cpgCoef = 1.852;
                        m_enbwCoef = 1.363;
                    }
                    break;

                case "BLACKMAN":
                case "BLACKMAN-HARRIS":
                    {
                        m_cpgCoef = 2.7874564;
                        m_enbwCoef = 2;
                    }
                    break;

                case "FLAT_TOP":
                case "RAISED_SIN":
                    {
                        m_cpgCoef = 1;
                        m_enbwCoef = 3.7706;
                    }
                    break;

                case "TRIANGLE":
                    {
                        m_cpgCoef = 2;
                        m_enbwCoef = 1.33;
                    }
                    break;
                // The default pair equals the HANNING pair, just as the default window equals the
                // HANNING weights.
                default:
                    {
                        m_cpgCoef = 2;
                        m_enbwCoef = 1.5;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reverses the lowest nu bits of j by shifting them out one at a time. With nu = 3, j = 1
        /// (001) passes through j3 = 1, 2, 4 and returns 4 (100).
        /// </summary>
        private int BitReverse(int j)
        {
            int j1;
            int j2 = j;
            int j3 = 0;
            for (int i = 1; i <= nu; i++)
            {
                j1 = j2 / 2;
                j3 = 2 * j3 + j2 - 2 * j1;
                j2 = j1;
            }
            return j3;
        }

        /// <summary>
        /// double data type FFT with using iteration of DFT method and using Sine and Cosine functions
        /// </summary>
        /// <param name="x"></param>
        public double[] FFTDb(ref double[] x, int length)
        {
            // n and nu are fields, and BitReverse reads nu, so they must be set here before any
            // butterfly runs. The length parameter does not affect the result.
            n = x.Length;

            // nu is the truncated base-2 logarithm; n = 1024 gives 10. The stage and bit-reversal
            // loops treat n as 2^nu.
            nu = (int)(Math.Log(n) / Math.Log(2));

            int nhalf = n / 2;
            int nu1 = nu - 1;
            double[] xre = new double[n];
            double[] xim = new double[n];

            // for calculating the fft
            double[] fftresult = new double[n / 2];

            double tr, ti, p, arg, c, s;

            for (int i = 0; i < n; i++)
            {
                xre[i] = x[i];
                xim[i] = 0.0;
            }

            int k = 0;
            // Each of the nu stages pairs element k with k+nhalf inside blocks of 2*nhalf, then
            // halves nhalf for the next stage.
            for (int l = 1; l <= nu; l++)
            {
                while (k < n)
                {
                    for (int i = 1; i <= nhalf; i++)
                    {
                        // The twiddle angle comes from the bit-reversed block number. For n = 8 in
                        // stage 2 (nu1 = 1), k = 4 gives BitReverse(2) = 2 and an angle of 2π*2/8
                        // = π/2.
                        p = BitReverse(k >> nu1);
                        arg = 2 * (double)Math.PI * p / (double)n;

                        c = (double)Math.Cos(arg);
                        s = (double)Math.Sin(arg);

                        // The butterfly rotates the upper element by the twiddle, puts the
                        // difference in the upper slot and adds the rotated value into the lower
                        // slot.
                        tr = xre[k + nhalf] * c + xim[k + nhalf] * s;
                        ti = xim[k + nhalf] * c - xre[k + nhalf] * s;
                        xre[k + nhalf] = xre[k] - tr;
                        xim[k + nhalf] = xim[k] - ti;
                        xre[k] += tr;
                        xim[k] += ti;

                        k++;
                    }
                    // Skips the upper half of the block just processed, so k lands on the start of
                    // the next block.
                    k += nhalf;
                }
                k = 0;
                nu1--;
                nhalf /= 2;
            }
            k = 0;
            // The stages leave the bins in bit-reversed order. Swapping only when i > k moves each
            // pair exactly once.
            while (k < n)
            {
                int i = BitReverse(k);
                if (i > k)
                {
                    tr = xre[k];
                    ti = xim[k];
                    xre[k] = xre[i];
                    xim[k] = xim[i];
                    xre[i] = tr;
                    xim[i] = ti;
                }
                k++;
            }
            // Only the first n/2 bins are kept, each as sqrt(re²+im²)/(n/2). For n = 1024 that
            // divisor is 512.
            for (int i1 = 0; i1 < n / 2; i1++)
            {
                fftresult[i1] = Math.Sqrt(xre[i1] * xre[i1] + xim[i1] * xim[i1]);
                fftresult[i1] = fftresult[i1] / (n / 2d);
                // dMaxAct is only ever raised here, so it holds the largest magnitude seen across
                // calls until other code resets it.
                if (fftresult[i1] > dMaxAct)
                {
                    dMaxAct = fftresult[i1];
                }
            }
            return fftresult;
        }

        #endregion FFT Finction

        #endregion Public Methods

        #region IDisposable Support

        /// <summary>
        ///     clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> </param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Support

      
    }
}
