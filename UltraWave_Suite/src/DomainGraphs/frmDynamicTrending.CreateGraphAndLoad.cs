/*
 * Places mouse-driven annotations on a ZedGraph chart, sets up the window's toolbars and title for
 * time-domain or frequency-domain display, restores saved annotations and plays the wave data as
 * audio. On load, frmDynamicTrending_Load sets the mode-specific controls and calls CreateGraph,
 * which reads the wave file and branches on _CurrentMode, _SpecialFFTFunction and _DisplayMode.
 * Toolbar clicks arm one-shot flags such as _IsAddPeriodic or _IsAddComment, and the next chart
 * click is routed by _Graph_MouseClick to the matching Add method. The periodic and comment
 * handlers clear their flag once done. Annotations go into myPane.GraphObjList with tags and show
 * after zedGraphControl.Invalidate. On close the form drops its data lists, unregisters from
 * DomainGraph and disposes the chart control.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management;
using System.Media;
using System.Numerics;
using System.Transactions;
using System.Windows.Forms;
using Npgsql;
using GARRALIA;
using ZalnoVio;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.Properties;
using UltraWave_Suite.Sensor;
using ZedGraph;

namespace UltraWave_Suite.DomainGraphs
{
	public partial class frmDynamicTrending : Form
	{
		/// <summary>
		/// Places six evenly spaced vertical cursors, P1 to P6. P1 sits at the clicked X and P2 at
		/// the X value 150 pixels to its right, and P3 to P6 repeat that gap. Example: if P1 maps
		/// to 2.0 and P2 to 2.5, the gap is 0.5, so P3 to P6 land at 3.0, 3.5, 4.0 and 4.5.
		/// </summary>
		private void AddPeriodic(PointF mousePt, GraphPane pane)
		{
			try
			{
				// The 150-pixel offset is in screen space, so after conversion the spacing in axis
				// units depends on the current X zoom.
				PointF pointF = new PointF(mousePt.X + 150f, mousePt.Y);
				if (pane != null)
				{
					// Only the X results are used, because every label and line uses
					// XScaleYChartFraction, where Y runs from 0.0 at the top of the chart rect to
					// 1.0 at its bottom.
					pane.ReverseTransform(mousePt, out double OnePosition, out double num);
					pane.ReverseTransform(pointF, out double TwoPosition, out double num2);
					// The label is placed at Y 0.0 with bottom alignment, so it sits just above
					// the top edge of the chart rect, over its line.
					_POneText = new TextObj("P1", OnePosition, 0.0);
					_POneText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_POneText.Location.AlignH = AlignH.Center;
					_POneText.Location.AlignV = AlignV.Bottom;
					_POneText.FontSpec.Size = 7f;
					// Label and line share the same tag, which tells them apart from the other
					// annotation objects in GraphObjList.
					_POneText.Tag = "P1";
					_POneLine = new ArrowObj(Color.Black, 1f, OnePosition, 0.0, OnePosition, 1.0);
					_POneLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					// Clipping keeps the line inside the chart rect when its X value is scrolled
					// or zoomed out of view.
					_POneLine.IsClippedToChartRect = true;
					_POneLine.ZOrder = ZOrder.G_BehindChartFill;
					_POneLine.Tag = "P1";
					_PeriodOneLeft = OnePosition;
					_PTwoText = new TextObj("P2", TwoPosition, 0.0);
					_PTwoText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PTwoText.Location.AlignH = AlignH.Center;
					_PTwoText.Location.AlignV = AlignV.Bottom;
					_PTwoText.FontSpec.Size = 7f;
					_PTwoText.Tag = "P2";
					_PTwoLine = new ArrowObj(Color.Black, 1f, TwoPosition, 0.0, TwoPosition, 1.0);
					_PTwoLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PTwoLine.IsClippedToChartRect = true;
					_PTwoLine.ZOrder = ZOrder.G_BehindChartFill;
					_PTwoLine.Tag = "P2";
					// The gap is the X distance between P1 and P2 in scale units. Each later
					// cursor sits at OnePosition plus gap times n, for n from 2 to 5.
					_PeriodGap = _PTwoLine.Location.X - _POneLine.Location.X;
					_PThreeText = new TextObj("P3", OnePosition + _PeriodGap * 2.0, 0.0);
					_PThreeText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PThreeText.Location.AlignH = AlignH.Center;
					_PThreeText.Location.AlignV = AlignV.Bottom;
					_PThreeText.FontSpec.Size = 7f;
					_PThreeText.Tag = "P3";
					_PThreeLine = new ArrowObj(Color.Black, 1f, OnePosition + _PeriodGap * 2.0, 0.0, OnePosition + _PeriodGap * 2.0, 1.0);
					_PThreeLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PThreeLine.IsClippedToChartRect = true;
					_PThreeLine.ZOrder = ZOrder.G_BehindChartFill;
					_PThreeLine.Tag = "P3";
					_PFourText = new TextObj("P4", OnePosition + _PeriodGap * 3.0, 0.0);
					_PFourText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PFourText.Location.AlignH = AlignH.Center;
					_PFourText.Location.AlignV = AlignV.Bottom;
					_PFourText.FontSpec.Size = 7f;
					_PFourText.Tag = "P4";
					_PFourLine = new ArrowObj(Color.Black, 1f, OnePosition + _PeriodGap * 3.0, 0.0, OnePosition + _PeriodGap * 3.0, 1.0);
					_PFourLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PFourLine.IsClippedToChartRect = true;
					_PFourLine.ZOrder = ZOrder.G_BehindChartFill;
					_PFourLine.Tag = "P4";
					_PFiveText = new TextObj("P5", OnePosition + _PeriodGap * 4.0, 0.0);
					_PFiveText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PFiveText.Location.AlignH = AlignH.Center;
					_PFiveText.Location.AlignV = AlignV.Bottom;
					_PFiveText.FontSpec.Size = 7f;
					_PFiveText.Tag = "P5";
					_PFiveLine = new ArrowObj(Color.Black, 1f, OnePosition + _PeriodGap * 4.0, 0.0, OnePosition + _PeriodGap * 4.0, 1.0);
					_PFiveLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PFiveLine.IsClippedToChartRect = true;
					_PFiveLine.ZOrder = ZOrder.G_BehindChartFill;
					_PFiveLine.Tag = "P5";
					_PSixText = new TextObj("P6", OnePosition + _PeriodGap * 5.0, 0.0);
					_PSixText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PSixText.Location.AlignH = AlignH.Center;
					_PSixText.Location.AlignV = AlignV.Bottom;
					_PSixText.FontSpec.Size = 7f;
					_PSixText.Tag = "P6";
					_PSixLine = new ArrowObj(Color.Black, 1f, OnePosition + _PeriodGap * 5.0, 0.0, OnePosition + _PeriodGap * 5.0, 1.0);
					_PSixLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
					_PSixLine.IsClippedToChartRect = true;
					_PSixLine.ZOrder = ZOrder.G_BehindChartFill;
					_PSixLine.Tag = "P6";
					// Each label is added together with its line so both draw on the next repaint.
					myPane.GraphObjList.Add(_POneText);
					myPane.GraphObjList.Add(_POneLine);
					myPane.GraphObjList.Add(_PTwoText);
					myPane.GraphObjList.Add(_PTwoLine);
					myPane.GraphObjList.Add(_PThreeText);
					myPane.GraphObjList.Add(_PThreeLine);
					myPane.GraphObjList.Add(_PFourText);
					myPane.GraphObjList.Add(_PFourLine);
					myPane.GraphObjList.Add(_PFiveText);
					myPane.GraphObjList.Add(_PFiveLine);
					myPane.GraphObjList.Add(_PSixText);
					myPane.GraphObjList.Add(_PSixLine);
					// Shows the six readout rows and the tool strip that holds them.
					// ShowPeriodicValues runs only after all six cursor fields are assigned, so it
					// sees every position.
					lblPOne.Visible = true;
					txtPOne.Visible = true;
					txtPOneVal.Visible = true;
					lblPTwo.Visible = true;
					txtPTwo.Visible = true;
					txtPTwoVal.Visible = true;
					lblPThree.Visible = true;
					txtPThree.Visible = true;
					txtPThreeVal.Visible = true;
					lblPFour.Visible = true;
					txtPFour.Visible = true;
					txtPFourVal.Visible = true;
					lblPFive.Visible = true;
					txtPFive.Visible = true;
					txtPFiveVal.Visible = true;
					lblPSix.Visible = true;
					txtPSix.Visible = true;
					txtPSixVal.Visible = true;
					lblPSec.Visible = true;
					lblPDt.Visible = true;
					txtPDt.Visible = true;
					toolStrip2.Visible = true;
					ShowPeriodicValues();
					// _PeriodicShowed stops tsPeriodicCursor_Click from arming placement again.
					// Clearing _IsAddPeriodic means the next chart click adds no second set.
					_PeriodicShowed = true;
					_IsAddPeriodic = false;
					zedGraphControl.Invalidate();
				}
			}
			catch (Exception ex)
			{
				// Errors are shown and logged rather than rethrown, since this runs inside a mouse
				// click.
				MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Builds one comment from three objects in axis scale units: a small red "DD" text that
		/// serves as the dot at (DotX, DotY), the comment text at (TextX, TextY), and an arrow from
		/// dot to text. All three share the number _CommentCnt + 1. With two comments already
		/// present, the new objects get tags CD3, CT3 and CL3 and key 3 in each dictionary.
		/// </summary>
		private void AddComment(double DotX, double DotY, double TextX, double TextY, string Text)
		{
			try
			{
				TextObj commentDot = new TextObj("DD", DotX, DotY);
				commentDot.Location.CoordinateFrame = CoordType.AxisXYScale;
				// Right alignment puts the dot glyph's right edge on the target point, which is
				// where the arrow starts.
				commentDot.Location.AlignH = AlignH.Right;
				commentDot.Location.AlignV = AlignV.Center;
				commentDot.IsClippedToChartRect = true;
				commentDot.FontSpec.Fill.Color = Color.Red;
				commentDot.FontSpec.FontColor = Color.Red;
				commentDot.FontSpec.Size = 4f;
				commentDot.Tag = "CD" + (_CommentCnt + 1);
				TextObj commentText = new TextObj(Text, TextX, TextY);
				commentText.Location.CoordinateFrame = CoordType.AxisXYScale;
				commentText.Location.AlignH = AlignH.Left;
				commentText.Location.AlignV = AlignV.Center;
				commentText.IsClippedToChartRect = true;
				commentText.FontSpec.Size = 7f;
				commentText.Tag = "CT" + (_CommentCnt + 1);
				ArrowObj commentLine = new ArrowObj(Color.Black, 1f, DotX, DotY, TextX, TextY);
				commentLine.Location.CoordinateFrame = CoordType.AxisXYScale;
				commentLine.IsClippedToChartRect = true;
				commentLine.Tag = "CL" + (_CommentCnt + 1);
				commentLine.IsArrowHead = true;
				// Dictionary.Add throws on a key that already exists. _CommentCnt is only raised
				// after all three Adds and list insertions succeed, so a failure leaves the count
				// unchanged.
				_CommentDots.Add(_CommentCnt + 1, commentDot);
				_CommentTexts.Add(_CommentCnt + 1, commentText);
				_CommentLines.Add(_CommentCnt + 1, commentLine);
				myPane.GraphObjList.Add(commentDot);
				myPane.GraphObjList.Add(commentText);
				myPane.GraphObjList.Add(commentLine);
				_CommentCnt++;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Turns the click, and a point 100 pixels to its right, into scale coordinates, then
		/// creates a comment with the localized default text. The literal backslash-n sequences in
		/// that resource text become real line breaks.
		/// </summary>
		private void AddComment(PointF mousePt, GraphPane pane)
		{
			try
			{
				PointF textPt = new PointF(mousePt.X + 100f, mousePt.Y);
				if (pane != null)
				{
					// Unlike periodic cursors, comments keep both X and Y, because they are
					// positioned in AxisXYScale.
					pane.ReverseTransform(mousePt, out double DotX, out double num);
					pane.ReverseTransform(textPt, out double TextX, out double num2);
					AddComment(DotX, num, TextX, num2, _ResManager.GetString("String14", BLShared.CurrentUICulture).Replace("\\n", "\n"));
					_IsAddComment = false;
					zedGraphControl.Invalidate();
				}
			}
			catch (Exception ex)
			{
				// Unlike the other handlers here, this one rethrows, wrapped in GARRALIAException.
				// _Graph_MouseClick catches it and reports it.
				throw new GARRALIAException(ex.Message, "frmDynamicTrending", "AddComment(PointF mousePt, GraphPane pane)");
			}
		}

		/// <summary>
		/// Sends a click to at most one placement action, checking marker, then delta, then
		/// periodic, then comment. If several flags are set, the earliest wins. FindChartRect
		/// returns null when the point lies outside every chart rect, and AddPeriodic and
		/// AddComment then do nothing.
		/// </summary>
		private void _Graph_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				PointF mousePt = new PointF(e.X, e.Y);
				ZedGraphControl zg = (ZedGraphControl)sender;
				GraphPane selectedPane = zg.MasterPane.FindChartRect(mousePt);
				if (_IsAddMarker)
				{
					AddMarkers(mousePt, selectedPane);
				}
				else if (_IsAddDelta)
				{
					AddDelta(mousePt, selectedPane);
				}
				else if (_IsAddPeriodic)
				{
					AddPeriodic(mousePt, selectedPane);
				}
				else if (_IsAddComment)
				{
					AddComment(mousePt, selectedPane);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Does nothing unless ReadWaveFile returns true. It then sets tooltips, captions and the
		/// window title for the current mode and restores saved annotations. Time domain restores
		/// cursors, and frequency domain restores point comments for the sensor group. The
		/// display-mode step runs last, so Table mode's title replaces the one chosen per mode.
		/// </summary>
		private void CreateGraph()
		{
			try
			{
				if (ReadWaveFile())
				{
					NodeBusinessLogic node = new NodeBusinessLogic();
					MeasurementNode mNode = node.RetrieveCategory(Convert.ToInt32(_WaveFile.CategoryID));
					tsVibrationVelocityFromTimeDomain.ToolTipText = _ResManager.GetString("String38", BLShared.CurrentUICulture);
					// The velocity button stays visible only when the category's sensor SoftID
					// equals this literal.
					if (mNode.CategoryDetail.CategorySensor.SoftID != "0x0E01")
					{
						tsVibrationVelocityFromTimeDomain.Visible = false;
					}
					if (_CurrentMode == DynamicMode.TimeDomain)
					{
						MeasurementBusinessLogic mBLObj = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
						// The Ultrasound_Extended sensor group gets its own icon and tooltip on
						// the time-to-frequency button.
						if (mBLObj.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
						{
							tsFreqDomainFromTimeDomain.Image = Resources.GARRALIA_Time_domain_uVFFT_Icon_32x32x32;
							tsFreqDomainFromTimeDomain.ToolTipText = _ResManager.GetString("String34", BLShared.CurrentUICulture);
						}
						else
						{
							tsFreqDomainFromTimeDomain.ToolTipText = _ResManager.GetString("String37", BLShared.CurrentUICulture);
						}
						tsShowTimeDomain.Visible = false;
						tsFreqDomainFromTimeDomain.Visible = true;
						tsPeriodicCursor.Text = _ResManager.GetString("String15", BLShared.CurrentUICulture);
						removePeriodicCursorToolStripMenuItem.Text = _ResManager.GetString("String16", BLShared.CurrentUICulture);
						tsSaveCursors.Text = _ResManager.GetString("String17", BLShared.CurrentUICulture);
						// Point comments are hidden in time domain and shown in the frequency
						// branch.
						tsPointComment.Visible = false;
						toolStripMenuItem5.Visible = false;
						LoadSavedCursors();
						Text = _ResManager.GetString("String18", BLShared.CurrentUICulture);
					}
					else
					{
						tsShowTimeDomain.Visible = true;
						MeasurementBusinessLogic mBLObj = new MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
						// With no special function, the time-to-frequency button is hidden and the
						// title depends on the sensor group. The VibrationVelocity branch hides
						// the velocity button instead.
						if (_SpecialFFTFunction == SpecialFFTFunction.None)
						{
							tsFreqDomainFromTimeDomain.Visible = false;
							if (mBLObj.CurrentType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
							{
								Text = _ResManager.GetString("String22", BLShared.CurrentUICulture);
							}
							else
							{
								Text = _ResManager.GetString("String35", BLShared.CurrentUICulture);
							}
						}
						else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
						{
							tsVibrationVelocityFromTimeDomain.Visible = false;
							Text = _ResManager.GetString("String36", BLShared.CurrentUICulture);
						}
						tsPeriodicCursor.Text = _ResManager.GetString("String19", BLShared.CurrentUICulture);
						removePeriodicCursorToolStripMenuItem.Text = _ResManager.GetString("String20", BLShared.CurrentUICulture);
						tsSaveCursors.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
						tsPointComment.Visible = true;
						toolStripMenuItem5.Visible = true;
						LoadSavedPointComments(mBLObj.CurrentType);
					}
					// Table mode disables the chart and all tool strips. Graph mode re-enables
					// them, and any other value leaves their enabled state untouched.
					if (_DisplayMode == DisplayMode.Table)
					{
						zedGraphControl.Enabled = false;
						toolStripBtn.Enabled = false;
						tsTimeDomain.Enabled = false;
						toolStrip1.Enabled = false;
						toolStrip2.Enabled = false;
						Text = _ResManager.GetString("String23", BLShared.CurrentUICulture);
					}
					else if (_DisplayMode == DisplayMode.Graph)
					{
						zedGraphControl.Enabled = true;
						toolStripBtn.Enabled = true;
						tsTimeDomain.Enabled = true;
						toolStrip1.Enabled = true;
						toolStrip2.Enabled = true;
					}
					_ = DateTime.Now.Subtract(_startChrono).TotalSeconds;
				}
			}
			catch (Exception ex)
			{
				// Failures are wrapped with the form and method name; frmDynamicTrending_Load
				// catches them and reports them.
				throw new GARRALIAException(ex.Message, "frmDynamicTrending", "CreateGraph()");
			}
		}

		/// <summary>
		/// Sets the mode-specific controls before CreateGraph builds the rest. In time domain,
		/// vertical zoom is turned off, so zooming only stretches the time axis, and the play and
		/// stop buttons are shown only there.
		/// </summary>
		private void frmDynamicTrending_Load(object sender, EventArgs e)
		{
			try
			{
				if (_CurrentMode == DynamicMode.TimeDomain)
				{
					zedGraphControl.IsEnableVZoom = false;
					tbTDPlayWave.Visible = true;
					tpWaveStop.Visible = true;
				}
				else if (_CurrentMode == DynamicMode.FrequencyDomain)
				{
					tbTDPlayWave.Visible = false;
					tpWaveStop.Visible = false;
				}
				// Shows the point-value tooltip when the mouse hovers over a curve point.
				zedGraphControl.IsShowPointValues = true;
				CreateGraph();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Fetches each saved cursor by type for this category and measurement. The two markers
		/// load independently. A delta is restored only when both Delta_One and Delta_Two exist,
		/// because AddDelta needs both times. A time value that fails conversion throws, and the
		/// cursors after it are not loaded.
		/// </summary>
		private void LoadSavedCursors()
		{
			try
			{
				DomainGraphBusinessLogic obj = new DomainGraphBusinessLogic();
				GraphCursor graphCursor = null;
				graphCursor = obj.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_One, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
				if (graphCursor != null)
				{
					// The saved comment is stored before the marker is added, so it is already in
					// place when AddMarkerOne runs.
					_MarkerOneComment = graphCursor.CursorComment;
					AddMarkerOne(Convert.ToDouble(graphCursor.CursorTimeValue));
				}
				graphCursor = obj.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Marker_Two, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
				if (graphCursor != null)
				{
					_MarkerTwoComment = graphCursor.CursorComment;
					AddMarkerTwo(Convert.ToDouble(graphCursor.CursorTimeValue));
				}
				graphCursor = obj.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_One, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
				if (graphCursor != null)
				{
					double timeOne = Convert.ToDouble(graphCursor.CursorTimeValue);
					graphCursor = obj.RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes.Delta_Two, Convert.ToInt32(_WaveFile.CategoryID), Convert.ToInt32(_WaveFile.MeasurementID));
					if (graphCursor != null)
					{
						double timeTwo = Convert.ToDouble(graphCursor.CursorTimeValue);
						AddDelta(timeOne, timeTwo);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Stores the node's full path, a slash and the wave file name in the form's Tag. For
		/// example, node path A/B and file x.wav give "A/B/x.wav".
		/// </summary>
		public void CreateToolTip()
		{
			try
			{
				NodeBusinessLogic nBLObj = new NodeBusinessLogic();
				Tag = nBLObj.RetrieveNodeFullPath(Convert.ToInt32(_WaveFile.CategoryID)) + "/" + _WaveFile.WaveFileName;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Arms marker placement unless both markers are already shown. In that case it shows a
		/// notice and disarms it.
		/// </summary>
		private void tsAddMarker_Click(object sender, EventArgs e)
		{
			if (_MarkerOneShowed && _MarkerTwoShowed)
			{
				MessageBox.Show(_ResManager.GetString("String24", BLShared.CurrentUICulture), _ResManager.GetString("String25", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				_IsAddMarker = false;
			}
			else
			{
				_IsAddMarker = true;
			}
		}

		/// <summary>
		/// Arms delta placement only while no delta is shown; otherwise the click does nothing.
		/// </summary>
		private void tsDeltaCursor_Click(object sender, EventArgs e)
		{
			if (!_DeltaShowed)
			{
				_IsAddDelta = true;
			}
		}

		/// <summary>
		/// Arms periodic placement only while no periodic set is shown.
		/// </summary>
		private void tsPeriodicCursor_Click(object sender, EventArgs e)
		{
			if (!_PeriodicShowed)
			{
				_IsAddPeriodic = true;
			}
		}

		/// <summary>
		/// Drops the data lists, unregisters this form from the DomainGraph list that matches its
		/// mode, and clears QuickView if it points here. A time-domain form is removed from the
		/// time-domain list whatever _SpecialFFTFunction holds.
		/// </summary>
		private void frmDynamicTrending_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				if (list != null)
				{
					list.Clear();
					list = null;
				}
				if (originallist != null)
				{
					originallist.Clear();
					originallist = null;
				}
				if (fftselected != null)
				{
					fftselected.Clear();
					fftselected = null;
				}
				if (_CurrentMode == DynamicMode.TimeDomain)
				{
					DomainGraph.RemoveTimeDomainGraph(this);
				}
				else if (_SpecialFFTFunction == SpecialFFTFunction.None)
				{
					DomainGraph.RemoveFrequencyDomainGraph(this);
				}
				else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
				{
					DomainGraph.RemoveVibrationVelocityGraph(this);
				}
				if (null != DomainGraph.QuickView && DomainGraph.QuickView.Equals(this))
				{
					DomainGraph.QuickView = null;
				}
			}
			catch (Exception ex)
			{
				// The form is closing, so errors are only logged, not shown.
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
			finally
			{
				// Runs even when cleanup throws, so the chart control is always disposed.
				zedGraphControl.Dispose();
				GC.Collect();
			}
		}

		/// <summary>
		/// Builds an in-memory mono PCM WAV from the stored wave. It skips a 44-byte header, reads
		/// each sample as a 16-bit value, scales it and writes a fresh header. Sample count is data
		/// bytes divided by bytes per sample: 44 + 2000 bytes at 16 bits gives 1000 samples. It
		/// returns null when there is no source stream.
		/// </summary>
		private Stream ProcessWavefile(WaveFile wavefile)
		{
			Stream input = wavefile.WaveFileStream;
			if (input == null)
			{
				return null;
			}
			BinaryReader br = new BinaryReader(input);
			Stream outstream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(outstream);
			input.Position = 44L;
			int datalength = (int)(input.Length - 44);
			int samples = datalength / (_WaveFile.BitsPerSample.Value / 8);
			for (int i = 0; i < samples; i++)
			{
				short val = (short)Math.Max((double)short.MinValue, Math.Min((double)short.MaxValue, (double)br.ReadInt16() * 3.3));
				bw.Write(val);
			}
			// The scaled samples are copied to an array first, because the header needs their
			// length before the data is written.
			byte[] data = new byte[outstream.Length];
			outstream.Position = 0L;
			outstream.Read(data, 0, (int)outstream.Length);
			Stream output = new MemoryStream();
			BinaryWriter obw = new BinaryWriter(output);
			obw.Write(new char[4] { 'R', 'I', 'F', 'F' });
			obw.Write(data.Length + 44);
			obw.Write(new char[8] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
			// Standard PCM header fields: fmt chunk size 16, format code 1, then channel count 1.
			obw.Write(16);
			obw.Write((short)1);
			obw.Write((short)1);
			// Scaling by 3.3 turns a sample of 1000 into 3300. The result is clipped to the
			// 16-bit range before it is cast back to short.
			obw.Write(Convert.ToInt32(_WaveFile.SampleRate));
			// Byte rate is sample rate times bytes per sample, for example 44100 × 2 = 88200; the
			// next field, block align, is bytes per sample. The nullable Value access throws if
			// BitsPerSample is null.
			obw.Write((_WaveFile.SampleRate * (_WaveFile.BitsPerSample / 8)).Value);
			obw.Write((short)(_WaveFile.BitsPerSample / 8).Value);
			obw.Write((short)_WaveFile.BitsPerSample.Value);
			obw.Write(new char[4] { 'd', 'a', 't', 'a' });
			obw.Write(data.Length);
			// The returned stream is left at its end; tbTDPlayWave_Click resets Position before
			// playing.
			output.Write(data, 0, data.Length);
			return output;
		}

		/// <summary>
		/// Holding Ctrl plays the stored wave stream unchanged. Otherwise it plays the scaled copy,
		/// which is built on the first click and cached in processedStream for later ones.
		/// </summary>
		private void tbTDPlayWave_Click(object sender, EventArgs e)
		{
			try
			{
				if (_WaveFile == null)
				{
					return;
				}
				Stream waveStream = null;
				waveStream = ((Control.ModifierKeys == Keys.Control) ? _WaveFile.WaveFileStream : (processedStream ?? (processedStream = ProcessWavefile(_WaveFile))));
				if (waveStream != null)
				{
					// Rewinding is needed because the stream may sit at its end after being built
					// or after an earlier playback.
					waveStream.Position = 0L;
					// The player is kept in sp so the stop button can reach it; Play returns
					// without waiting for the sound to finish.
					sp = new SoundPlayer(waveStream);
					sp.Play();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Stops the last player started, if there is one.
		/// </summary>
		private void tpWaveStop_Click(object sender, EventArgs e)
		{
			try
			{
				if (sp != null)
				{
					sp.Stop();
				}
			}
			catch (Exception ex)
			{
				throw new GARRALIAException(ex.Message, "frmDynamicTrending", "tpWaveStop_Click(object sender, EventArgs e)");
			}
		}
	}
}
