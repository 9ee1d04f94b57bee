/*
 * Reads a stored WAV stream for a measurement, scales its 16-bit samples by the sensor's
 * sensitivity, and draws either a thinned time-domain trace or an FFT spectrum on the ZedGraph
 * pane. ReadWaveFile fills the shared `list` (the plotted points) and `originallist` (every scaled
 * sample, or every shown bin), sets `myPane`, the axis titles and ranges, and hooks the graph's
 * mouse handlers. GetPoint looks up positions in `list`, and the marker and delta display methods
 * use it to fill their text boxes and unit labels. ReadWaveFile must therefore have succeeded
 * before any marker or delta values can be shown. Double-clicking a point comment opens it for
 * editing or deletion, and a mouse-up ends any drag that is in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

using ZedGraph;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.FFT;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.DomainGraphs
{
    /// <summary>
    ///     Show Dynamic Mode graph in time domain or in frequency domain
    /// </summary>
	public partial class frmDynamicTrending : System.Windows.Forms.Form
	{
        #region Read and display Wave file

        /// <summary>
        /// Read wave file and render graph
        /// </summary>
        private bool ReadWaveFile()
		{
			// Stays false unless the whole read-and-draw path finishes, so an invalid wave file or
			// a null stream also yields false.
			bool IsNoError = false;
            // When above zero, this value replaces half of the FFT's maximum frequency as the
            // X-axis maximum in frequency mode.
            int iMaxFre = 0;
			// Set when the header implies exactly one more sample than the stored count; reading
			// then starts one 16-bit sample later, at byte 46.
			bool bHasRead = false;
			try
			{
				if((_WaveFile != null) && (_WaveFile.IsValid()))
				{
					int ChannelCount;
					int SampleRate;
					double NumSamples;
					double MaxValue;
					double SampleSize;
					double SampleLength;
					double WaveDelta;
					bool IsManualMeasurement = false;
                    double? Sensitivity = null;
                    double Xmax = 0;
                    double Ymax = 0;
                    double Ymin = 0;
                    double maxY = 0;
                    double minY = 0;

                    Stream FileChannel = _WaveFile.WaveFileStream;

					if(FileChannel != null)
					{
						// CurrentType of this object decides both the axis title and which scaling
						// formula each sample gets further down.
						MeasurementBusinessLogic objMes = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));

						// 根据不同的频带设置，显示不同的y轴名称
						IsManualMeasurement = objMes.IsManualMeasurement(Convert.ToInt32(_WaveFile.MeasurementID));

						// Sensor-based titles and sensitivity are used only for non-manual
						// measurements; manual ones keep raw sample values and an empty Y title.
						if(!IsManualMeasurement)
						{
							// Ultrasound_Extended is always titled µV; every other sensor group
							// takes the vibration titles in the else branch.
							if(objMes.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
							{
								_yTitle = "µV";
								NodeBusinessLogic objNodeBusinessLog = new NodeBusinessLogic();

								// Heterodyned dynamic sensors limit the frequency axis to 3.
								if(objNodeBusinessLog.RetrieveCategory(Convert.ToInt32(_WaveFile.CategoryID)).CategoryDetail.CategorySensor.IsDynamicHeterodyned)
								{
									iMaxFre = 3;
								}
							}
							else
							{
								// Other sensor groups are titled g in the time domain, or the
								// configured acceleration or velocity unit for an FFT, depending
								// on the special FFT function.
								if(_CurrentMode == DynamicMode.TimeDomain)
								{
									_yTitle = "g";
								}
								else
								{
									if(_SpecialFFTFunction == SpecialFFTFunction.VibrationAcceleration)
									{
										_yTitle = SensorBusinessLogic.AccelerationMeasureUnit();
									}
									else if(_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
									{
										_yTitle = SensorBusinessLogic.VelocityMeasureUnit();
									}
								}

								NodeBusinessLogic objNodeBusLog = new NodeBusinessLogic();
								MeasurementNode objCategoryNode = objNodeBusLog.RetrieveCategory(Convert.ToInt32(_WaveFile.CategoryID));

								// The sensor's SoftID string picks a fixed frequency-axis limit:
								// "0x0E01" gives 1 and "0x0E02" gives 10. Any other ID leaves
								// iMaxFre at 0, so the default limit applies.
								if(objCategoryNode.CategoryDetail.CategorySensor.SoftID == "0x0E01")
								{
									iMaxFre = 1;
								}
								else if(objCategoryNode.CategoryDetail.CategorySensor.SoftID == "0x0E02")
								{
									iMaxFre = 10;
								}
							}
							// Sensitivity is a decibel value, turned into a linear divisor later
							// through 10^(Sensitivity/20).
							Sensitivity = objMes.RetrieveSensitivity(Convert.ToInt32(_WaveFile.MeasurementID));
                            
							// If no sensitivity is available, display only wave
							if(Sensitivity == null)
							{
								// With no sensitivity the samples stay unscaled, and in the time
								// domain the Y scale and title are hidden further down, even
								// though _yTitle was already set above.
								IsManualMeasurement = true;
							}
                        }
						else
						{
							_yTitle = String.Empty;
						}

						// Create a new binary reader that will read from the file stream
						BinaryReader objBinaryReader = new BinaryReader(FileChannel);

						// Read number of channels from file (it's a little endian
						// 16 bit value at index 22)
						FileChannel.Position = 22;
						// The offsets 22, 24 and 34 follow the canonical 44-byte PCM WAV header,
						// and BinaryReader reads them in little-endian order.
						ChannelCount = objBinaryReader.ReadInt16();

						// Read sample rate from file (it's a little endian unsigned
						// 32 bit value at index 24)
						FileChannel.Position = 24;
						SampleRate = objBinaryReader.ReadInt32();

						// Read bit depth from wave file
						FileChannel.Position = 34;
						// Despite its name, MaxValue holds bits per sample (for example 16), and
						// every byte-count formula below divides it by 8.
						MaxValue = objBinaryReader.ReadInt16();

						// Compute the total number of samples total wave length minus 44 byte
						// for the wave file header, divided by the total number of bytes per sample
						// (bytes per sample = (bits per sample / 8) * number of channels)
                        NumSamples = (int)(FileChannel.Length - 44) / (MaxValue / 8d * ChannelCount);

                        // 当存储的样本数与WAV文件的样本数不相等时，进行处理
                        double dTemp = NumSamples;
                        // Example: a stored count of 10000 against 10001 computed from the header
                        // uses 10000, and reading starts at byte 46.
                        if ((_WaveFile.NumberOfSamples != null) && (dTemp == _WaveFile.NumberOfSamples + 1))
                        {
                            NumSamples = Convert.ToDouble(_WaveFile.NumberOfSamples);
                            bHasRead = true;
                        }

						// Compute the number of bytes per second (sample rate
						// * bytes per sample * number of channels)
						SampleLength = SampleRate * (MaxValue / 8 * ChannelCount);

						// Compute the length of the wave in seconds
                        SampleSize = NumSamples * (MaxValue / 8 * ChannelCount) / SampleLength;

                        // Curves are cleared on the previously used pane before myPane is taken
                        // again from the control, so a reload does not stack a second curve.
                        if(myPane != null)
						{
							myPane.CurveList.Clear();
						}

						// Obtain GraphPane instance from zedGraphControl1
						myPane = zedGraphControl.GraphPane;

						//moves binaryreader to byte 44 to start reading waveheader
                        FileChannel.Position = 44;

						if(bHasRead)
						{
							FileChannel.Position = 46;
						}
												
						// Both lists are fields shared with the marker and zoom code; list holds
						// only the points that are drawn.
						list.Clear();
						originallist.Clear();
						// 对于TimeDomain的处理
						if(_CurrentMode == DynamicMode.TimeDomain)
						{                                                       
							// Seconds per sample, i.e. 1/SampleRate: 10000 samples over 0.1134 s
							// gives about 11.3 µs.
							WaveDelta = SampleSize/NumSamples;

                            // Batch size chosen so the drawn curve has about _tdpoints points.
                            // Example: 10000 samples with _tdpoints 1000 gives (10+1)*2 = 22
                            // samples per batch, and each batch adds 2 points, about 909 in total.
                            skipValue = ((int)NumSamples / _tdpoints + 1) * 2;
						
                            // The loop index jumps batch by batch because of the assignment i = j
                            // - 1 at the end of the body.
                            for(int i=0; i<NumSamples;i++)
                            {
                                double ymax=double.MinValue;
                                double ymin=double.MaxValue;
                                int iIndexMaxValue = 0;
                                int iIndexMinValue = 0;
                                // j continues from i so that, after the inner loop, it marks the
                                // first sample of the next batch.
                                int j = i;

                                //only batches of SkipValue to calculate max and min value as one PointPair
                                //for performence and to prevent memory overflow               
                                for (; j<i+skipValue && j<NumSamples; j++)
                                {
                                    // Convert to signed 16 bit value
                                    double yval = objBinaryReader.ReadInt16();

                                    // In case wavefile is not manual measurement, set sensitivity value
                                    if (!IsManualMeasurement)
                                    {
                                        // Scale with lsbValue and sensitivity and convert value from V to µV
                                        if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                                        {
                                            // The raw value is divided by 65535, multiplied by
                                            // m_lsbValue, divided by the linear sensitivity
                                            // (Sensitivity 20 dB divides by 10), and multiplied by
                                            // 10^6.
                                            yval = Convert.ToDouble(yval) / 65535 * m_lsbValue / Math.Pow(10, Convert.ToDouble(Sensitivity) / 20) * 1000000;
                                        }
                                        // Scale with lsbValue and sensitivity, produce accelerometer values
                                        if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                                        {
                                            // Accelerometer values use the same scaling, but the
                                            // last step divides by 0.1, which multiplies by 10.
                                            // Sensor groups other than these two keep the raw
                                            // sample value.
                                            yval = Convert.ToDouble(yval) / 65535 * m_lsbValue / Math.Pow(10, Convert.ToDouble(Sensitivity) / 20) / 0.1;
                                        }
                                    }

                                    // The sample index of each batch extreme is kept, so the
                                    // plotted peaks sit at their true time rather than at the
                                    // batch start.
                                    if (yval > ymax)
                                    {
                                        ymax = yval;
                                        iIndexMaxValue = j;
                                    }
                                    if (yval < ymin)
                                    {
                                        ymin = yval;
                                        iIndexMinValue = j;
                                    }

									//save the original list
                                    originallist.Add(WaveDelta * j, yval);

                                    // Store maximum value for later usage
                                    if (yval > maxY)
                                    {
                                        maxY = yval;
                                    }

                                    // Store minimum value for later usage
                                    if (yval < minY)
                                    {
                                        minY = yval;
                                    }
                                }

								//add to the point to this PointPairList
                                if (j < NumSamples)
                                {
                                    // The maximum is always added before the minimum, so within a
                                    // pair the X values can decrease; GetPoint scans list in this
                                    // stored order.
                                    list.Add(WaveDelta * iIndexMaxValue, ymax);
                                    list.Add(WaveDelta * iIndexMinValue, ymin);
                                }

                                // Minus one because the outer loop's i++ then lands exactly on j,
                                // the first sample of the next batch.
                                i = j - 1;
							}

                            GC.Collect();

							// Set max value of X axis to length of the wave
							Xmax = SampleSize;
							_xTitle = "Seconds";
							// 15% headroom above the largest sample; the minimum gets no margin.
							Ymax = maxY*1.15;
                            Ymin = minY;
						}
						else
						{
							double[] samples;
							// With fullfft every sample in the stream is read and scaled as in the
							// time domain; otherwise the FFT runs over fftselected.
							if(fullfft)
							{
								samples = new double[(int)NumSamples];
								for(int i =0;i<NumSamples;i++)
								{
									// Convert to signed 16 bit value
									samples[i] = objBinaryReader.ReadInt16();

									// In case wavefile is not manual measurement, set sensitivity value
									if (!IsManualMeasurement)
									{
										// Scale with lsbValue and sensitivity and convert value from V to µV
										if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
										{
											samples[i] = Convert.ToDouble(samples[i]) / 65535 * m_lsbValue / Math.Pow(10, Convert.ToDouble(Sensitivity) / 20) * 1000000;
										}
										
										// Scale with lsbValue and sensitivity, produce accelerometer values
										if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
										{
											samples[i] = Convert.ToDouble(samples[i]) / 65535 * m_lsbValue / Math.Pow(10, Convert.ToDouble(Sensitivity) / 20) / 0.1;
										}
									}
								}
								GC.Collect();
							}
							else
							{
								GC.Collect();
								samples = new double[fftselected.Count];
								for(int i=0;i<fftselected.Count;i++)
								{
									// The Y values of fftselected are truncated to short and are
									// not rescaled by sensitivity.
									samples[i] = (short)((fftselected[i]as PointPair).Y);
								}
							}
							//采样点数，采样时间，采样频率
                            FFT.FFT CurFFT = new FFT.FFT(samples.Length, SampleRate);

							//根据样本点数计算样本是2的几次方
                            int m = (int)Math.Ceiling(Math.Log(samples.Length) / Math.Log(2));
                            int FFTN = 2;

							//计算样本是2的几次方
							for (int i = 1; i < m; i++)
								FFTN = 2 * FFTN;

							//FFT窗口值
							CurFFT.Make_Window_Wave(CurFFT.p_sWindowType);
							//频谱转换后的波形点集合
							double[] dFFT;
                            // The buffer is FFTN long, so positions past samples.Length stay 0 and
                            // act as zero padding up to the power of two.
                            double[] dFFTWave = new double[FFTN];
							//各窗口加权十的加权点集合
							for(int i=0;i<samples.Length;i++)
							{
								// Each sample is multiplied by the window made just above; fWindow
								// must have at least samples.Length entries.
								dFFTWave[i]=samples[i]* CurFFT.fWindow[i];
							}

                            dFFT = CurFFT.FFTDb(ref dFFTWave, samples.Length);
                            // The windowed buffer is released before the spectrum is turned into
                            // points, which lowers peak memory for long recordings.
                            dFFTWave = null;
                            GC.Collect();

                            // Width of one FFT bin in the FFT's own frequency unit; bin i lies at
                            // resolution * i.
                            double resolution = CurFFT.MaxFrequency / CurFFT.XLength;
							// MaxValue is reset here and then raised to the largest bin that is
							// kept.
							CurFFT.MaxValue = 0;
							// The unit multiplier changes only for Accelerometer_Extended,
							// following the saved velocity or acceleration unit setting.
							double unit=1;
							if(objMes.CurrentType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
							{
								if(_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
								{
									SysConfigBusinessLogic config = new SysConfigBusinessLogic();
									string velUnit = config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
									// A saved velocity unit of 1 selects inches per second; an
									// empty setting keeps the factor 1.
									if (velUnit != string.Empty && Convert.ToInt32(velUnit) == 1)
									{
										unit = BLShared.InchesPerSec;
									}
								}
								else
								{
									SysConfigBusinessLogic config = new SysConfigBusinessLogic();
									string unitvalue = config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit);
									if (unitvalue != string.Empty)
									{
										// The setting is stored as the integer value of
										// AccelerationUnits; units other than the two tested here
										// keep the factor 1.
										SensorBusinessLogic.AccelerationUnits unit1 = (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(unitvalue);
										if (unit1 == SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
										{
											unit = BLShared.MillimeterPerSecSquared;
										}
										else if (unit1 == SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
										{
											unit = BLShared.InchPerSecSquared;

										}
									}
								}
							}
							for (int i =0; i <dFFT.Length;i++)
							{
								double dRatio = 1;
								// Velocity spectra divide each bin by 2πf after multiplying by
								// 9806.7 (mm/s² per g). Example: at 10 Hz the ratio is
								// 9806.7/62.83 ≈ 156.1. Bin 0 is skipped to avoid division by
								// zero.
								if(_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity && i>0)
								{
									dRatio = 9806.7/((2*Math.PI)*resolution*i);
									if(CurFFT.IsUnitInkHz)
									{
										// When the FFT works in kHz, resolution*i is 1000 times
										// smaller than the value in Hz, so the ratio is divided by
										// 1000 to match.
										dRatio/=1000;
									}
								}
                                double Xpointdata = resolution * i;
                                if (CurFFT.IsUnitInkHz)
                                {
                                    Xpointdata *= 1000;
                                }
                                // Bins below 10 Hz are dropped from both lists, but the point X
                                // values stay in the FFT's unit rather than the Hz value tested
                                // here.
                                if (Xpointdata >= 10)
                                {
                                    double ValueData = dFFT[i] * dRatio * unit;
                                    if (ValueData > CurFFT.MaxValue)
                                        CurFFT.MaxValue = ValueData;

                                    list.Add(resolution * i, ValueData);
                                    originallist.Add(resolution * i, ValueData);
                                }
							}

							Xmax = CurFFT.MaxFrequency;
							// 15% headroom above the largest kept bin; the spectrum axis always
							// starts at 0.
							Ymax = CurFFT.MaxValue*1.15;
							Ymin = 0;

							if(CurFFT.IsUnitInkHz)
							{
								_xTitle = "kHz";
								// This flag tells ShowDeltaValues how to turn a frequency gap into
								// a time value.
								_IsfftUnitkHz = true;
							}
							else
							{
								_xTitle = "Hz";
								_IsfftUnitkHz = false;
							}
							// _OriginalfftUnit keeps the axis unit the spectrum was first drawn
							// with, and _IsOriginalfft is set just below for every mode.
							_OriginalfftUnit = _xTitle;
						}

						_IsOriginalfft = true;
                        // The curve is bound to list itself, so the plotted points and the points
                        // GetPoint searches are the same object.
                        LineItem curve = myPane.AddCurve("", list, Color.Blue, SymbolType.None );
                        curve.Line.IsOptimizedDraw = true;

						curve.Symbol.Fill.Type = ZedGraph.FillType.None;
						curve.Symbol.IsVisible = false;
						myPane.Title.IsVisible = false;
                        myPane.Margin.Top = 20;

                        myPane.Margin.Right = 5;
						myPane.Legend.IsVisible = false;
						myPane.XAxis.Title.Text = _xTitle;
						myPane.YAxis.Title.Text = _yTitle;

						// 设置横纵向标题及分度值的字体大小
						myPane.XAxis.Title.FontSpec.Size = 8;
						myPane.YAxis.Title.FontSpec.Size = 8;
						myPane.XAxis.Scale.FontSpec.Size = 8;
						myPane.YAxis.Scale.FontSpec.Size = 8;

						// The non-short-circuit & gives the same result as && here; the Y scale is
						// hidden for unscaled time-domain data.
						if(_CurrentMode == DynamicMode.TimeDomain & IsManualMeasurement)
						{
							myPane.YAxis.Scale.IsVisible = false;
							myPane.YAxis.Title.IsVisible = false;
						}

						if(_CurrentMode == DynamicMode.TimeDomain)
						{
							myPane.XAxis.Scale.Max = Xmax;
                        }
						else
						{
							if (iMaxFre > 0)
							{
								myPane.XAxis.Scale.Max = Convert.ToDouble(iMaxFre);
							}
							else
							{
								// Without a sensor-specific limit the spectrum axis shows half of
								// the FFT's maximum frequency.
								myPane.XAxis.Scale.Max = (Xmax / 2);
							}
                        }

                        myPane.YAxis.Scale.Max = Ymax;
                        myPane.YAxis.Scale.Min = Ymin;

						//add current xTitle
						this._ZoomTitleStack.Add(myPane.ZoomStack.Count, myPane.XAxis.Title.Text);
						// Make sure the axes adjust to the new curves added after the form has been loaded
						zedGraphControl.AxisChange();

						// Hook up the mouse events of the graph
						this.zedGraphControl.MouseClick += new MouseEventHandler(_Graph_MouseClick);
						// These ZedGraph events let the form handle press, drag and release on the
						// graph.
						this.zedGraphControl.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(this._Graph_MouseDownEvent);
						this.zedGraphControl.MouseMoveEvent += new ZedGraphControl.ZedMouseEventHandler(this._Graph_MouseMoveEvent);
						this.zedGraphControl.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(this._Graph_MouseUpEvent);
						this.zedGraphControl.MouseDoubleClick += new MouseEventHandler(_Graph_MouseDoubleClick);

						IsNoError=true;
					}
				}
				else
				{
					IsNoError=false;
				}
				System.GC.Collect();
			}
			catch(Exception ex)
			{
				IsNoError=false;
				// Any failure shows a localized error message, logs the exception text and returns
				// false.
				MessageBox.Show (_ResManager.GetString("String11",BLShared.CurrentUICulture),_ResManager.GetString("String8",BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
				System.GC.Collect();
				return false;
			}
			return IsNoError;
		}

        #region Mouse double click

        /// <summary>
        /// Edits or deletes a point comment that was double-clicked, using the hit-test result from
        /// the current pane.
        /// </summary>
        private void _Graph_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                PointF point = new PointF(e.X, e.Y);
                ((ZedGraphControl)sender).MasterPane.FindChartRect(point);
                // FindNearestObject needs a Graphics object for measuring text during the hit
                // test.
                Graphics g = this.CreateGraphics();
                object nearestObject;
                int index;
                myPane.FindNearestObject(point, g, out nearestObject, out index);

                if (nearestObject != null)
                {
                    TextObj graphObj = nearestObject as TextObj;

                    if ((graphObj != null) && (graphObj.Tag != null))
                    {
                        // Tags are two letters followed by an index, e.g. "CT5" gives 5. The text
                        // is looked up from _CommentTexts even when a "CD" object was clicked.
                        if ((graphObj.Tag.ToString().Contains("CT")) || (graphObj.Tag.ToString().Contains("CD")))
                        {
                            int index1 = Convert.ToInt32(graphObj.Tag.ToString().Substring(2));
                            graphObj = _CommentTexts[index1] as TextObj;
                            frmComments frmComments = new frmComments();
                            frmComments.Comment = graphObj.Text;
                            frmComments.ShowDialog();

                            // A changed text is written back to the TextObj already on the pane,
                            // so only a redraw is needed.
                            if (frmComments.HasChanged)
                            {
                                graphObj.Text = frmComments.Comment;
                                zedGraphControl.Invalidate();
                            }
                            else
                            {
                                if (frmComments.Deleted)
                                {
                                    // ask whether to delete point comment ?
                                    if (MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture), _ResManager.GetString("String13", BLShared.CurrentUICulture),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // The dot, line and text that share the index are taken
                                        // from their collections before removal, so the same
                                        // objects can then be removed from the pane.
                                        TextObj dot = _CommentDots[index1] as TextObj;
                                        ArrowObj line = _CommentLines[index1] as ArrowObj;
                                        TextObj textObj = _CommentTexts[index1] as TextObj;
                                        _CommentDots.Remove(index1);
                                        _CommentLines.Remove(index1);
                                        _CommentTexts.Remove(index1);
                                        myPane.GraphObjList.Remove(dot);
                                        myPane.GraphObjList.Remove(line);
                                        myPane.GraphObjList.Remove(textObj);
                                        // Persists the remaining comments only after both the
                                        // collections and the pane have been updated.
                                        this.SavePointComments();
                                        zedGraphControl.Invalidate();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        #endregion
        #region Mouse up event of graph

        /// <summary>
        /// Ends a drag: resumes the graph layout, clears the drag state and returns true only when
        /// a drag was active. ZedGraph treats a true result as handled and skips its own
        /// processing.
        /// </summary>
        private bool _Graph_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            bool IsNoError = false;
            try
            {
                if (_MouseDrag == true)
                {
                    zedGraphControl.ResumeLayout();
                    this._MouseDrag = false;
                    this._dragObject = frmDynamicTrending.DragObject.None;
                    IsNoError = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            return IsNoError;
        }
        #endregion

        /// <summary>
        /// 根据指定的横坐标值，取得对应的PointPair
        /// </summary>
        private PointPair GetPoint(double xValue)
        {
            // Returns the first point in stored order whose X is at or beyond xValue, not the
            // nearest one. Example: points at 0.1 and 0.2 with xValue 0.15 give the 0.2 point. The
            // result is null when list is empty or xValue lies past every point.
            PointPair result = null;
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    PointPair p = list[i];
                    if (xValue <= p.X)
                    {
                        result = list[i];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
            return result;
        }
        /// <summary>
        /// 更新marker1对应的横坐标值
        /// </summary>
        private void ShowMarkerOneValues()
        {
            try
            {
                if (_MarkerOneLine != null)
                {
                    // The marker's X position is snapped to a curve point; if no point is found,
                    // the text boxes keep their previous values.
                    PointPair p = this.GetPoint(this._MarkerOneLine.Location.X);
                    if (p != null)
                    {
                        // Rounded to 5 decimals and formatted in the application's current
                        // culture.
                        this.txtMOneTime.Text = Math.Round(p.X, 5).ToString(BLShared.CurrentCulture);
                        this.txtMOneValue.Text = Math.Round(p.Y, 5).ToString(BLShared.CurrentCulture);
                    }

                    // A new MeasurementBusinessLogic is created for each call, only to read the
                    // sensor group that picks the unit labels.
                    MeasurementBusinessLogic objMes = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));

                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        lblM1XUnit.Text = "sec";
                        if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM1YUnit.Text = "µV";
                        }
                        else
                        {
                            lblM1YUnit.Text = "g";
                        }
                    }
                    else
                    {
                        // In frequency mode the X unit follows the current axis title, Hz or kHz.
                        lblM1XUnit.Text = myPane.XAxis.Title.Text;
                        if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM1YUnit.Text = "µV";
                        }
                        else
                        {
                            // Ultrasound readings are always µV; other sensors show the unit for
                            // the active special FFT function, and if neither function matches,
                            // the label keeps its old text.
                            if (_SpecialFFTFunction == SpecialFFTFunction.VibrationAcceleration)
                            {
                                lblM1YUnit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                            }
                            else if(_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                            {
                                lblM1YUnit.Text = SensorBusinessLogic.VelocityMeasureUnit();
                            }
                        }                    
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// 更新marker2对应的横坐标值
        /// </summary>
        private void ShowMarkerTwoValues()
        {
            try
            {
                if (_MarkerTwoLine != null)
                {
                    // Same lookup and label rules as marker one, written to marker two's controls.
                    PointPair p = this.GetPoint(this._MarkerTwoLine.Location.X);
                    if (p != null)
                    {
                        this.txtMTwoTime.Text = Math.Round(p.X, 5).ToString(BLShared.CurrentCulture);
                        this.txtMTwoValue.Text = Math.Round(p.Y, 5).ToString(BLShared.CurrentCulture);
                    }

                    MeasurementBusinessLogic objMes = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
                    if (_CurrentMode == DynamicMode.TimeDomain)
                    {
                        lblM2XUnit.Text = "sec";
                        if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM2YUnit.Text = "µV";
                        }
                        else
                        {
                            lblM2YUnit.Text = "g";
                        }
                    }
                    else
                    {
                        lblM2XUnit.Text = myPane.XAxis.Title.Text;
                        if (objMes.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
                            lblM2YUnit.Text = "µV";
                        }
                        else
                        {
                            if (_SpecialFFTFunction == SpecialFFTFunction.VibrationAcceleration)
                            {
                                lblM2YUnit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                            }
                            else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
                            {
                                lblM2YUnit.Text = SensorBusinessLogic.VelocityMeasureUnit();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// 更新delta对应的横坐标值
        /// </summary>
        private void ShowDeltaValues()
        {
            try
            {
                PointPair p1 = null;
                PointPair p2 = null;
                if (_DeltaOneLine != null)
                {
                    // Each delta line is looked up on its own; a missing line or a null result
                    // leaves its boxes unchanged.
                    p1 = this.GetPoint(this._DeltaOneLine.Location.X);
                }
                if (_DeltaTwoLine != null)
                {
                    p2 = this.GetPoint(this._DeltaTwoLine.Location.X);
                }
                if (p1 != null)
                {
                    this.txtDeltaTimeOne.Text = Math.Round(p1.X, 5).ToString(BLShared.CurrentCulture);
                    this.txtDeltaValueOne.Text = Math.Round(p1.Y, 5).ToString(BLShared.CurrentCulture);
                }
                if (p2 != null)
                {
                    this.txtDeltaTimeTwo.Text = Math.Round(p2.X, 5).ToString(BLShared.CurrentCulture);
                    this.txtDeltaValueTwo.Text = Math.Round(p2.Y, 5).ToString(BLShared.CurrentCulture);
                }
                // _DeltaGrap is the gap between the two delta lines, shown as it stands and not
                // recomputed from the snapped points.
                this.txtDeltaGap.Text = Math.Round(this._DeltaGrap, 5).ToString(BLShared.CurrentCulture);
                if (_DeltaGrap != 0)
                {
                    lbldelta2.Visible = true;
                    txtdelta2.Visible = true;
                    double deltaFrequency;
                    // A gap of zero hides the reciprocal field to avoid division by zero. When
                    // _IsfftUnitkHz is false, a ∆T of 0.02 s gives 50.
                    if (_IsfftUnitkHz == true)
                    {
                        // A kHz gap is turned into Hz before the reciprocal. Example: 0.5 kHz
                        // gives 1/500 = 0.002, shown with the ∆T label.
                        deltaFrequency = (1 / (Math.Abs(_DeltaGrap) * 1000));
                    }
                    else
                    {
                        deltaFrequency = (1 / Math.Abs(_DeltaGrap));
                    }
                    txtdelta2.Text = Math.Round(deltaFrequency, 5).ToString(BLShared.CurrentCulture);
                }
                else
                {
                    lbldelta2.Visible = false;
                    txtdelta2.Text = "";
                    txtdelta2.Visible = false;
                }

                // The time domain labels the gap ∆T with a Hz reciprocal; the frequency domain
                // labels it ∆F in the axis unit, with the reciprocal labelled ∆T.
                if (_CurrentMode == DynamicMode.TimeDomain)
                {
                    lblDeltaGap.Text = "∆T";
                    lblD1timeUnit.Text = "sec";
                    lblD1valueUnit.Text = "µV";
                    lblD2timeUnit.Text = "sec";
                    lblD2valueUnit.Text = "µV";
                    lblDeltaOneUnit.Text = "sec";

                    lblFrequencyUnit.Text = "Hz";
                    lbldelta2.Text = _ResManager.GetString("lbldelta2_timeDomain", BLShared.CurrentUICulture);


                }
                else
                {
                    lblDeltaGap.Text = "∆F";
                    lblD1timeUnit.Text = myPane.XAxis.Title.Text;
                    lblD1valueUnit.Text = "";
                    lblD2timeUnit.Text = myPane.XAxis.Title.Text;
                    lblD2valueUnit.Text = "";
                    lblDeltaOneUnit.Text = myPane.XAxis.Title.Text;
                    lblFrequencyUnit.Text = "";
                    lbldelta2.Text = "∆T";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

		#endregion
	}
}
