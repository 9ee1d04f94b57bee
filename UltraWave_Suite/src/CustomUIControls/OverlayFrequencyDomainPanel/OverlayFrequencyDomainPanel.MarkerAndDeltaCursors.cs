/*
 * Places marker, delta and periodic cursors on a frequency-domain chart by writing X positions
 * into the chart's vertical annotation lines and copying them into text boxes and labels. A typed
 * frequency is snapped by dividing it by pointsec to get a point index, reading the X of that
 * point and the next one from the chart with PEvgetcellW, and keeping whichever is closer. Delta
 * cursors are two consecutive annotation lines starting at m_deltaOneIndex, kept m_deltaGap apart.
 * Periodic cursors are six consecutive lines starting at m_periodicOneIndex, spaced m_periodicGap
 * apart. Each Move method rebuilds its coordinate list through GetYValue before its Show method
 * reads that list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
	public partial class OverlayFrequencyDomainPanel : UserControl
	{
		/// <summary>
		/// On Enter, the typed text is the gap between the first periodic cursor and the next one.
		/// On Escape, the box is reset to m_cursorTextBoxValue. Other keys are ignored.
		/// </summary>
		private void textBox_periodicCursor_deltaF_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				float PointminN = 0;
				float PointPlusN = 0;
				if (textBox_periodicCursor_deltaF_value.Text != string.Empty)
				{
					double Position;
					int PointNb;
					double typedGap;
					if (!double.TryParse(textBox_periodicCursor_deltaF_value.Text, out typedGap))
						return;
					// The target is the first periodic cursor's X plus the typed gap, so it is
					// snapped as an absolute frequency rather than as a gap.
					Position = pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + typedGap;
					PointNb = (int)(Position / pointsec);
					Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb, ref PointminN);
					Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb + 1, ref PointPlusN);

					// Ties go to the upper point because the comparison is strict. Example: first
					// cursor at 100, typed 25.2, pointsec 0.5 gives PointNb 250. If the fetched X
					// values are 125.0 and 125.5, then 0.2 < 0.3, so the gap becomes 25.0.
					if (Position - PointminN < PointPlusN - Position)
					{
						// The gap is rebuilt from the snapped point so the second cursor lands
						// exactly on a chart point. Its multiples for the later cursors are not
						// snapped themselves.
						m_periodicGap = (System.Single)(PointminN - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
						Position = (System.Single)PointminN;

						MovePeriodicCursors();
					}
					else
					{
						m_periodicGap = (System.Single)(PointPlusN - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
						Position = (System.Single)PointPlusN;

						MovePeriodicCursors();
					}

					pesgo1.PeFunction.ReinitializeResetImage();
					pesgo1.Refresh();
				}
			}
			else
			{
				if (e.KeyCode == Keys.Escape)
				{
					// m_cursorTextBoxValue holds the last X accepted by SetMarkerPositionX or
					// SetDeltaCursorPositionX, shown to three decimals.
					textBox_periodicCursor_deltaF_value.Text = m_cursorTextBoxValue.ToString("0.###");
				}
			}
		}

		/// <summary>
		/// Unlike the Enter path, leaving the box applies the typed gap as it is, without snapping
		/// it to a chart point. Non-numeric text leaves the cursors unchanged.
		/// </summary>
		private void textBox_periodicCursor_deltaF_value_Leave(object sender, EventArgs e)
		{
			if (textBox_periodicCursor_deltaF_value.Text != string.Empty)
			{
				double typedGap;
				if (!double.TryParse(textBox_periodicCursor_deltaF_value.Text, out typedGap))
					return;
				m_periodicGap = (System.Single)typedGap;
				MovePeriodicCursors();
				pesgo1.PeFunction.ReinitializeResetImage();
				pesgo1.Refresh();
			}
		}

		/// <summary>
		/// Collapsing stores the panel's current height and shrinks the panel to the group box's
		/// height. Expanding restores whatever m_panelDeltaCursorsHeigth holds, so the collapse
		/// must come first for the right height to come back.
		/// </summary>
		private void ultraExpandableGroupBox_DeltaCursors_ExpandedStateChanged(object sender, EventArgs e)
		{
			if (!ultraExpandableGroupBox_DeltaCursors.Expanded)
			{
				m_panelDeltaCursorsHeigth = panel_deltaCursors.Height;
				panel_deltaCursors.Height = ultraExpandableGroupBox_DeltaCursors.Height;
			}
			else
				panel_deltaCursors.Height = m_panelDeltaCursorsHeigth;
		}

		/// <summary>
		/// Same collapse and restore logic as the delta group, using m_panelPeriodicCursorsHeigth
		/// to hold the expanded height.
		/// </summary>
		private void ultraExpandableGroupBox_PeriodicCursors_ExpandedStateChanged(object sender, EventArgs e)
		{
			if (!ultraExpandableGroupBox_PeriodicCursors.Expanded)
			{
				m_panelPeriodicCursorsHeigth = panel_periodicCursors.Height;
				panel_periodicCursors.Height = ultraExpandableGroupBox_PeriodicCursors.Height;
			}
			else
				panel_periodicCursors.Height = m_panelPeriodicCursorsHeigth;
		}

		/// <summary>
		/// markerIndex 1 to 3 maps to m_markersCoord[markerIndex - 1]. Any other value changes
		/// nothing. Markers 2 and 3 also show the separator line above their row.
		/// </summary>
		private void ShowMarkerValue(System.Int32 markerIndex)
		{
			if (markerIndex == 1)
			{
				ultraLabel_marker1_label.Text = "M1";
				ultraLabel_marker1_label.Visible = true;

				textBox_marker1_valueX.Text = m_markersCoord[0].X.ToString("0.###");
				textBox_marker1_valueX.Visible = true;
				btn_edit_marker1.Visible = true;

				ultraLabel_marker1_unit_X.Text = "Hz";
				ultraLabel_marker1_unit_X.Visible = true;

				label_marker1_valueY.Text = m_markersCoord[0].Y.ToString("0.###");
				label_marker1_valueY.Visible = true;

				// The Y unit is µV² for ultrasonic measurements. Otherwise it comes from the
				// sensor logic, chosen by whether m_SpecialFFTFunction is Acceleration or not.
				if (m_dynamicMeasurementNode.IsUltraSonic)
				{
					ultraLabel_marker1_unit_Y.Text = "µV²";
				}
				else
				{
					if (m_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.Acceleration)
						ultraLabel_marker1_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
					else
						ultraLabel_marker1_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				}

				ultraLabel_marker1_unit_Y.Visible = true;
			}
			else if (markerIndex == 2)
			{
				ultraLabel_markerLine1.Visible = true;

				ultraLabel_marker2_label.Text = "M2";
				ultraLabel_marker2_label.Visible = true;

				textBox_marker2_valueX.Text = m_markersCoord[1].X.ToString("0.###");
				textBox_marker2_valueX.Visible = true;
				btn_edit_marker2.Visible = true;

				ultraLabel_marker2_unit_X.Text = "Hz";
				ultraLabel_marker2_unit_X.Visible = true;

				label_marker2_valueY.Text = m_markersCoord[1].Y.ToString("0.###");
				label_marker2_valueY.Visible = true;

				if (m_dynamicMeasurementNode.IsUltraSonic)
				{
					ultraLabel_marker2_unit_Y.Text = "µV²";
				}
				else
				{
					if (m_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.Acceleration)
						ultraLabel_marker2_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
					else
						ultraLabel_marker2_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				}

				ultraLabel_marker2_unit_Y.Visible = true;
			}
			else if (markerIndex == 3)
			{
				ultraLabel_markerLine2.Visible = true;

				ultraLabel_marker3_label.Text = "M3";
				ultraLabel_marker3_label.Visible = true;

				textBox_marker3_valueX.Text = m_markersCoord[2].X.ToString("0.###");
				textBox_marker3_valueX.Visible = true;
				btn_edit_marker3.Visible = true;

				ultraLabel_marker3_unit_X.Text = "Hz";
				ultraLabel_marker3_unit_X.Visible = true;

				label_marker3_valueY.Text = m_markersCoord[2].Y.ToString("0.###");
				label_marker3_valueY.Visible = true;

				if (m_dynamicMeasurementNode.IsUltraSonic)
				{
					ultraLabel_marker3_unit_Y.Text = "µV²";
				}
				else
				{
					if (m_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.Acceleration)
						ultraLabel_marker3_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
					else
						ultraLabel_marker3_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				}

				ultraLabel_marker3_unit_Y.Visible = true;
			}
		}

		/// <summary>
		/// Returns the text to put back in the marker's box. Non-numeric input returns the line's
		/// current X unchanged. Otherwise the snapped X is returned after the chart line, the
		/// marker coordinates and the labels have been updated.
		/// </summary>
		private System.String SetMarkerPositionX(System.String cursorName, System.String positionString)
		{
			float PointminN = 0;
			float PointPlusN = 0;
			System.Int32 PointNb;
			System.Double Position;
			if (!System.Double.TryParse(positionString, out Position))
			{
				// vertLinesIndex maps a cursor name to the index of its annotation line in XAxis
				// and XAxisText.
				return pesgo1.PeAnnotation.Line.XAxis[(System.Int32)vertLinesIndex[cursorName]].ToString("0.###");
			}
			// Truncation picks the point at or just below the typed frequency, and its neighbour
			// PointNb + 1 is the candidate above it.
			PointNb = (int)(Position / pointsec);
			Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb, ref PointminN);
			Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb + 1, ref PointPlusN);

			System.Int32 index = (System.Int32)vertLinesIndex[cursorName];

			// Computation of the real marker position, snaped on closest point
			if (Position - PointminN < PointPlusN - Position)
			{
				pesgo1.PeAnnotation.Line.XAxis[index] = (System.Single)PointminN;
				Position = (System.Single)PointminN;
			}
			else
			{
				pesgo1.PeAnnotation.Line.XAxis[index] = (System.Single)PointPlusN;
				Position = (System.Single)PointPlusN;
			}

			// Marker values update
			if (pesgo1.PeAnnotation.Line.XAxisText[index].Contains("|HM"))
			{
				// The fourth character of the annotation text is read as the 1-based marker
				// number. For example, a '2' there updates m_markersCoord[1].
				System.Int32 arrayIndex = System.Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[index].Substring(3, 1));

				m_markersCoord[arrayIndex - 1] = new PointF((float)pesgo1.PeAnnotation.Line.XAxis[index], GetYValue(pesgo1.PeAnnotation.Line.XAxis[index]));

				// Which text box and label are refreshed depends on the cursor name, not on the
				// number read from the annotation text.
				if (cursorName.Contains("M1"))
				{
					textBox_marker1_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[index].ToString("0.###");
					label_marker1_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[index]).ToString("0.###");
				}
				else if (cursorName.Contains("M2"))
				{
					textBox_marker2_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[index].ToString("0.###");
					label_marker2_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[index]).ToString("0.###");
				}
				else if (cursorName.Contains("M3"))
				{
					textBox_marker3_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[index].ToString("0.###");
					label_marker3_valueY.Text = GetYValue(pesgo1.PeAnnotation.Line.XAxis[index]).ToString("0.###");
				}

				// Remembered so Escape in the periodic box can restore this value.
				m_cursorTextBoxValue = pesgo1.PeAnnotation.Line.XAxis[index];
			}

			pesgo1.PeFunction.ReinitializeResetImage();
			pesgo1.Refresh();

			return Position.ToString("0.###");
		}

		/// <summary>
		/// Places D2 at D1 + m_deltaGap, so callers move D2 either by moving D1 (keeping the gap)
		/// or by changing the gap. Failures are shown in a message box and logged, not rethrown.
		/// </summary>
		private void MoveDeltaCursors()
		{
			try
			{
				pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = (System.Single)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] + m_deltaGap;

				// Coords update
				m_deltaCursorsCoord.Clear();
				m_deltaCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])));
				m_deltaCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1])));

				pesgo1.PeFunction.ResetImage(0, 0);
				pesgo1.Refresh();

				ShowDeltaValues();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _ResManager.GetString("String1", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);

				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Fills the delta rows from m_deltaCursorsCoord, so MoveDeltaCursors must have filled the
		/// list first. Units follow the same ultrasonic, acceleration or velocity choice as the
		/// markers.
		/// </summary>
		private void ShowDeltaValues()
		{
			ultraLabel_delta1_label.Text = "D1";
			ultraLabel_delta1_label.Visible = true;

			ultraLabel_delta2_label.Text = "D2";
			ultraLabel_delta2_label.Visible = true;

			textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###");
			textBox_delta1_valueX.Visible = true;
			btn_edit_delta1.Visible = true;

			textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###");
			textBox_delta2_valueX.Visible = true;

			label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.###");
			label_delta1_valueY.Visible = true;

			label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.###");
			label_delta2_valueY.Visible = true;

			ultraLabel_delta1_unit_X.Text = "Hz";
			ultraLabel_delta1_unit_X.Visible = true;

			ultraLabel_delta2_unit_X.Text = "Hz";
			ultraLabel_delta2_unit_X.Visible = true;

			if (m_dynamicMeasurementNode.IsUltraSonic)
			{
				ultraLabel_delta1_unit_Y.Text = "µV²";
				ultraLabel_delta2_unit_Y.Text = "µV²";

				ultraLabel_deltaCursor_RMSdeltaF_unit.Text = "µV²";
			}
			else
			{
				if (m_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.Acceleration)
				{
					ultraLabel_delta1_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
					ultraLabel_delta2_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
					ultraLabel_deltaCursor_RMSdeltaF_unit.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
				}
				else
				{
					ultraLabel_delta1_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityMeasureUnit();
					ultraLabel_delta2_unit_Y.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityMeasureUnit();
					ultraLabel_deltaCursor_RMSdeltaF_unit.Text = UltraWave_Suite.Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				}
			}

			ultraLabel_delta1_unit_Y.Visible = true;
			ultraLabel_delta2_unit_Y.Visible = true;

			ultraLabel_deltaLine1.Visible = true;
			ultraLabel_deltaCursor_deltaF.Visible = true;
			// ΔF is the absolute distance between D1 and D2, so it stays positive when D2 lies
			// left of D1.
			textBox_deltaCursor_deltaF_value.Text = Math.Abs(m_deltaCursorsCoord[1].X - m_deltaCursorsCoord[0].X).ToString("0.###");
			textBox_deltaCursor_deltaF_value.Visible = true;
			btn_edit_deltaCursor_deltaFreq.Visible = true;

			ultraLabel_deltaCursor_deltaF_Unit.Visible = true;

			ultraLabel_deltaCursor_RMSdeltaF.Visible = true;
			ultraLabel_deltaCursor_RMSdeltaF_value.Visible = true;

			System.Int32 PointNb;
			// D2's sample index is taken again from its current X by truncating X / pointsec,
			// whatever SetDeltaCursorPositionX stored before.
			PointNb = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] / pointsec);
			m_D2PointNb = PointNb;

			// Computation of RMS between two X markers
			if (MyYData != null && m_D1PointNb != -1 && m_D2PointNb != -1)
			{
				System.Double Value = 0;
				// Square root of the sum of squared samples over the inclusive index range. For
				// example, samples 3 and 4 give sqrt(9 + 16) = 5. If D2's index is below D1's, the
				// loop does not run and 0 is shown.
				for (System.Int32 CptData = m_D1PointNb; CptData <= m_D2PointNb; CptData++)
				{
					Value = Value + (Math.Pow(MyYData[CptData], 2));
				}
				Value = Math.Sqrt(Value);
				ultraLabel_deltaCursor_RMSdeltaF_value.Text = Value.ToString("0.###");
			}
			else
			{
				ultraLabel_deltaCursor_RMSdeltaF_value.Text = string.Empty;
			}
			ultraLabel_deltaCursor_RMSdeltaF_unit.Visible = true;
		}

		/// <summary>
		/// Returns the snapped X as text. If cursorName contains neither D1 nor D2, only the chart
		/// is refreshed and the parsed value is returned unsnapped.
		/// </summary>
		private System.String SetDeltaCursorPositionX(System.String cursorName, System.String positionString)
		{
			float PointminN = 0;
			float PointPlusN = 0;
			System.Int32 PointNb;
			System.Double Position;
			// Only the D1 box passes typed text; text that is no number leaves D1 where it is.
			if (!System.Double.TryParse(positionString, out Position))
			{
				return pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex].ToString("0.###");
			}

			// Moving D1 keeps m_deltaGap, so D2 follows at the same distance.
			if (cursorName.Contains("D1"))
			{
				PointNb = (int)(Position / pointsec);
				Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb, ref PointminN);
				Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb + 1, ref PointPlusN);

				if (Position - PointminN < PointPlusN - Position)
				{
					pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = (System.Single)PointminN;
					Position = (System.Single)PointminN;
					// The index stored is that of the chosen point, PointNb or PointNb + 1, and it
					// becomes the start of the RMS range.
					m_D1PointNb = PointNb;
					MoveDeltaCursors();
				}
				else
				{
					pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = (System.Single)PointPlusN;
					Position = (System.Single)PointPlusN;
					m_D1PointNb = PointNb + 1;
					MoveDeltaCursors();
				}

				// Written after MoveDeltaCursors so the boxes show the positions it has just
				// placed.
				textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###");
				textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###");
				label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.###");
				label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.###");

				// Read back from the rounded box text, so Escape restores D1 to three decimals.
				m_cursorTextBoxValue = System.Convert.ToDouble(textBox_delta1_valueX.Text);
			}
			else if (cursorName.Contains("D2"))
			{
				PointNb = (int)(Position / pointsec);
				Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb, ref PointminN);
				Gigasoft.ProEssentials.Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, PointNb + 1, ref PointPlusN);

				if (Position - PointminN < PointPlusN - Position)
				{
					m_deltaGap = (System.Single)(PointminN - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]);
					Position = (System.Single)PointminN;
					m_D2PointNb = PointNb;
					MoveDeltaCursors();
				}
				else
				{
					m_deltaGap = (System.Single)(PointPlusN - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]);
					Position = (System.Single)PointPlusN;
					m_D2PointNb = PointNb + 1;
					MoveDeltaCursors();
				}

				textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###");
				textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###");
				label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.###");
				label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.###");

				// Escape restores D1's value even after a D2 edit.
				m_cursorTextBoxValue = System.Convert.ToDouble(textBox_delta1_valueX.Text);
			}

			pesgo1.PeFunction.ReinitializeResetImage();
			pesgo1.Refresh();

			return Position.ToString("0.###");
		}

		/// <summary>
		/// Places the five lines after the first at whole multiples of m_periodicGap. For example,
		/// first at 100 with gap 25 gives 125, 150, 175, 200 and 225.
		/// </summary>
		private void MovePeriodicCursors()
		{
			try
			{
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = (System.Single)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap;
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2] = (System.Single)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 2;
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3] = (System.Single)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 3;
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4] = (System.Single)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 4;
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5] = (System.Single)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 5;

				// Coords update
				m_periodicCursorsCoord.Clear();
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5])));

				pesgo1.PeFunction.ResetImage(0, 0);
				pesgo1.Refresh();

				ShowPeriodicValues();
			}
			catch (Exception ex)
			{
				// As with the delta cursors, errors are reported to the user and logged, and the
				// method returns normally.
				MessageBox.Show(ex.Message, _ResManager.GetString("String1", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);

				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}
	}
}
