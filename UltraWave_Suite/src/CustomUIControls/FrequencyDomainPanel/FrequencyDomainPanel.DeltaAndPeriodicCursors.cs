/*
 * Moves the chart's two delta cursors and six periodic cursors and mirrors their positions in the
 * panel's text boxes and labels. A typed D1 or D2 frequency is snapped to the nearer of two
 * neighbouring data cells. D1 is then written to its annotation line directly, while D2 is stored
 * only as a gap from D1, and MoveDeltaCursors places both. The periodic cursors hang off one
 * annotation slot: P2 to P6 are placed at whole multiples of m_periodicGap from P1. The six
 * resulting points are cached in m_periodicCursorsCoord, and ShowPeriodicValues reads them from
 * there, so it must run after that list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel : UserControl
    {
		/// <summary>
		/// Returns the snapped position as text formatted with up to three decimals, which the
		/// caller can put back in the box. A name containing neither "D1" nor "D2" returns the
		/// parsed number unchanged, but the chart is still redrawn.
		/// </summary>
		private string SetDeltaCursorPositionX(string cursorName, string positionString)
		{
			float lowerValue = 0f;
			float upperValue = 0f;
			double position;
			// Only the D1 box passes typed text; text that is no number leaves D1 where it is.
			if (!double.TryParse(positionString, out position))
			{
				return pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex].ToString("0.###");
			}
			if (cursorName.Contains("D1"))
			{
				// The cast truncates toward zero, so the position picks the cell at or below it;
				// for example, with pointsec 0.5, position 10.3 gives pointIndex 20, and cells 20
				// and 21 are read as the two candidates.
				int pointIndex = (int)(position / pointsec);
				Gigasoft.ProEssentials.Api.PEvgetcellW(((Gigasoft.ProEssentials.SpecialItems)pesgo1.PeSpecial).HObject, 2135, pointIndex, ref lowerValue);
				Gigasoft.ProEssentials.Api.PEvgetcellW(((Gigasoft.ProEssentials.SpecialItems)pesgo1.PeSpecial).HObject, 2135, pointIndex + 1, ref upperValue);
				// Snaps to whichever candidate is strictly closer, and a tie goes to the upper
				// one; for example, with candidates 10.0 and 10.5, position 10.3 lies 0.3 from the
				// lower and 0.2 from the upper, so it snaps to 10.5 with point number 21.
				if (position - (double)lowerValue < (double)upperValue - position)
				{
					// D1 is written straight into its annotation line, and MoveDeltaCursors then
					// places the rest from that line.
					pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = lowerValue;
					position = (double)lowerValue;
					m_D1PointNb = pointIndex;
					MoveDeltaCursors();
				}
				else
				{
					pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] = upperValue;
					position = (double)upperValue;
					m_D1PointNb = pointIndex + 1;
					MoveDeltaCursors();
				}
				// The boxes are filled only after MoveDeltaCursors has run, from
				// m_deltaCursorsCoord rather than from the snapped local value, so both cursors
				// are shown as that list holds them.
				textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###");
				textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###");
				label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.###");
				label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.###");
				// The value is parsed back from the formatted text, so it carries the
				// three-decimal rounding. It uses the same current culture as the formatting.
				m_cursorTextBoxValue = Convert.ToDouble(textBox_delta1_valueX.Text);
			}
			else if (cursorName.Contains("D2"))
			{
				int pointIndex = (int)(position / pointsec);
				Gigasoft.ProEssentials.Api.PEvgetcellW(((Gigasoft.ProEssentials.SpecialItems)pesgo1.PeSpecial).HObject, 2135, pointIndex, ref lowerValue);
				Gigasoft.ProEssentials.Api.PEvgetcellW(((Gigasoft.ProEssentials.SpecialItems)pesgo1.PeSpecial).HObject, 2135, pointIndex + 1, ref upperValue);
				if (position - (double)lowerValue < (double)upperValue - position)
				{
					// D2's annotation line is not set here; only its distance from D1 is kept. For
					// example, with D1 at 10 and D2 snapped to 12.5, m_deltaGap becomes 2.5, so D2
					// follows later moves of D1.
					m_deltaGap = (float)(lowerValue - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]);
					position = (double)lowerValue;
					m_D2PointNb = pointIndex;
					MoveDeltaCursors();
				}
				else
				{
					m_deltaGap = (float)(upperValue - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]);
					position = (double)upperValue;
					m_D2PointNb = pointIndex + 1;
					MoveDeltaCursors();
				}
				textBox_delta1_valueX.Text = m_deltaCursorsCoord[0].X.ToString("0.###");
				textBox_delta2_valueX.Text = m_deltaCursorsCoord[1].X.ToString("0.###");
				label_delta1_valueY.Text = m_deltaCursorsCoord[0].Y.ToString("0.###");
				label_delta2_valueY.Text = m_deltaCursorsCoord[1].Y.ToString("0.###");
				m_cursorTextBoxValue = Convert.ToDouble(textBox_delta1_valueX.Text);
			}
			((Gigasoft.ProEssentials.FunctionItems)pesgo1.PeFunction).ReinitializeResetImage();
			((Control)pesgo1).Refresh();
			// This is the snapped value, not the typed text, so the box shows where the cursor
			// actually landed.
			return position.ToString("0.###");
		}

		/// <summary>
		/// Needs six consecutive annotation slots starting at m_periodicOneIndex, with the first
		/// holding P1. Any failure while moving is reported in a message box and logged rather than
		/// thrown.
		/// </summary>
		private void MovePeriodicCursors()
		{
			try
			{
				// Each follower is P1 plus k times the gap, computed in single precision; for
				// example, P1 at 100 with a gap of 25 puts P2 to P6 at 125, 150, 175, 200 and 225.
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1] = (double)((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap);
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2] = (double)((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 2f);
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3] = (double)((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 3f);
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4] = (double)((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 4f);
				pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5] = (double)((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + m_periodicGap * 5f);
				// The list is cleared and refilled, so it holds exactly six points in P1 to P6
				// order, each paired with the Y value that GetYValue reports at its X.
				m_periodicCursorsCoord.Clear();
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 1])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 2])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 3])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 4])));
				m_periodicCursorsCoord.Add(new PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex + 5])));
				((Gigasoft.ProEssentials.FunctionItems)pesgo1.PeFunction).ResetImage(0, 0);
				((Control)pesgo1).Refresh();
				// Runs last because it reads all six entries of the list just rebuilt.
				ShowPeriodicValues();
			}
			catch (Exception ex)
			{
				// The caption comes from a resource string in the current UI culture, and the same
				// message is written to the error log.
				MessageBox.Show(ex.Message, _ResManager.GetString("String1", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Reads indexes 0 to 5 of m_periodicCursorsCoord, so it must not run before that list
		/// holds six points. Every periodic label, box and unit is made visible here, and none is
		/// hidden.
		/// </summary>
		private void ShowPeriodicValues()
		{
			ultraLabel_periodicCursor1_label.Text = "P1";
			ultraLabel_periodicCursor1_label.Visible = true;
			ultraLabel_periodicCursor2_label.Text = "P2";
			ultraLabel_periodicCursor2_label.Visible = true;
			ultraLabel_periodicCursor3_label.Text = "P3";
			ultraLabel_periodicCursor3_label.Visible = true;
			ultraLabel_periodicCursor4_label.Text = "P4";
			ultraLabel_periodicCursor4_label.Visible = true;
			ultraLabel_periodicCursor5_label.Text = "P5";
			ultraLabel_periodicCursor5_label.Visible = true;
			ultraLabel_periodicCursor6_label.Text = "P6";
			ultraLabel_periodicCursor6_label.Visible = true;
			// Only P1's X is a text box with an edit button; P2 to P6 are plain labels, because
			// their positions follow from P1 and the gap.
			textBox_periodicCursor1_valueX.Text = m_periodicCursorsCoord[0].X.ToString("0.###");
			textBox_periodicCursor1_valueX.Visible = true;
			btn_edit_periodic1.Visible = true;
			label_periodicCursor1_valueY.Text = m_periodicCursorsCoord[0].Y.ToString("0.###");
			label_periodicCursor1_valueY.Visible = true;
			label_periodicCursor2_valueX.Text = m_periodicCursorsCoord[1].X.ToString("0.###");
			label_periodicCursor2_valueX.Visible = true;
			label_periodicCursor2_valueY.Text = m_periodicCursorsCoord[1].Y.ToString("0.###");
			label_periodicCursor2_valueY.Visible = true;
			label_periodicCursor3_valueX.Text = m_periodicCursorsCoord[2].X.ToString("0.###");
			label_periodicCursor3_valueX.Visible = true;
			label_periodicCursor3_valueY.Text = m_periodicCursorsCoord[2].Y.ToString("0.###");
			label_periodicCursor3_valueY.Visible = true;
			label_periodicCursor4_valueX.Text = m_periodicCursorsCoord[3].X.ToString("0.###");
			label_periodicCursor4_valueX.Visible = true;
			label_periodicCursor4_valueY.Text = m_periodicCursorsCoord[3].Y.ToString("0.###");
			label_periodicCursor4_valueY.Visible = true;
			label_periodicCursor5_valueX.Text = m_periodicCursorsCoord[4].X.ToString("0.###");
			label_periodicCursor5_valueX.Visible = true;
			label_periodicCursor5_valueY.Text = m_periodicCursorsCoord[4].Y.ToString("0.###");
			label_periodicCursor5_valueY.Visible = true;
			label_periodicCursor6_valueX.Text = m_periodicCursorsCoord[5].X.ToString("0.###");
			label_periodicCursor6_valueX.Visible = true;
			label_periodicCursor6_valueY.Text = m_periodicCursorsCoord[5].Y.ToString("0.###");
			label_periodicCursor6_valueY.Visible = true;
			ultraLabel_periodicCursor1_unit_X.Text = m_FrequencyUnitValue;
			ultraLabel_periodicCursor1_unit_X.Visible = true;
			ultraLabel_periodicCursor2_unit_X.Text = m_FrequencyUnitValue;
			ultraLabel_periodicCursor2_unit_X.Visible = true;
			ultraLabel_periodicCursor3_unit_X.Text = m_FrequencyUnitValue;
			ultraLabel_periodicCursor3_unit_X.Visible = true;
			ultraLabel_periodicCursor4_unit_X.Text = m_FrequencyUnitValue;
			ultraLabel_periodicCursor4_unit_X.Visible = true;
			ultraLabel_periodicCursor5_unit_X.Text = m_FrequencyUnitValue;
			ultraLabel_periodicCursor5_unit_X.Visible = true;
			ultraLabel_periodicCursor6_unit_X.Text = m_FrequencyUnitValue;
			ultraLabel_periodicCursor6_unit_X.Visible = true;
			// The Y unit is chosen in order: ultrasonic measurements take a resource string, then
			// acceleration FFTs take the acceleration unit, and everything else falls back to the
			// velocity unit.
			if (m_dynamicMeasurementNode.IsUltraSonic)
			{
				ultraLabel_periodicCursor1_unit_Y.Text = _ResManager.GetString("String21", Base_Classes.BLShared.CurrentUICulture);
				ultraLabel_periodicCursor2_unit_Y.Text = _ResManager.GetString("String21", Base_Classes.BLShared.CurrentUICulture);
				ultraLabel_periodicCursor3_unit_Y.Text = _ResManager.GetString("String21", Base_Classes.BLShared.CurrentUICulture);
				ultraLabel_periodicCursor4_unit_Y.Text = _ResManager.GetString("String21", Base_Classes.BLShared.CurrentUICulture);
				ultraLabel_periodicCursor5_unit_Y.Text = _ResManager.GetString("String21", Base_Classes.BLShared.CurrentUICulture);
				ultraLabel_periodicCursor6_unit_Y.Text = _ResManager.GetString("String21", Base_Classes.BLShared.CurrentUICulture);
			}
			else if (m_SpecialFFTFunction == FrequencyDomainPanel.SpecialFFTFunction.Acceleration)
			{
				ultraLabel_periodicCursor1_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
				ultraLabel_periodicCursor2_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
				ultraLabel_periodicCursor3_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
				ultraLabel_periodicCursor4_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
				ultraLabel_periodicCursor5_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
				ultraLabel_periodicCursor6_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
			}
			else
			{
				ultraLabel_periodicCursor1_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				ultraLabel_periodicCursor2_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				ultraLabel_periodicCursor3_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				ultraLabel_periodicCursor4_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				ultraLabel_periodicCursor5_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
				ultraLabel_periodicCursor6_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
			}
			ultraLabel_periodicCursor1_unit_Y.Visible = true;
			ultraLabel_periodicCursor2_unit_Y.Visible = true;
			ultraLabel_periodicCursor3_unit_Y.Visible = true;
			ultraLabel_periodicCursor4_unit_Y.Visible = true;
			ultraLabel_periodicCursor5_unit_Y.Visible = true;
			ultraLabel_periodicCursor6_unit_Y.Visible = true;
			// Five line labels are shown, one fewer than the six cursors.
			ultraLabel_periodicCursorLine1.Visible = true;
			ultraLabel_periodicCursorLine2.Visible = true;
			ultraLabel_periodicCursorLine3.Visible = true;
			ultraLabel_periodicCursorLine4.Visible = true;
			ultraLabel_periodicCursorLine5.Visible = true;
			ultraLabel_periodicCursor_deltaF_unit.Text = m_FrequencyUnitValue;
			ultraLabel_periodicCursor_deltaF.Visible = true;
			// The shown spacing comes from the first two points only, which matches the gap
			// because the others are placed at equal steps.
			textBox_periodicCursor_deltaF_value.Text = Math.Abs(m_periodicCursorsCoord[1].X - m_periodicCursorsCoord[0].X).ToString("0.###");
			textBox_periodicCursor_deltaF_value.Visible = true;
			btn_edit_periodicCursor_deltaF.Visible = true;
			ultraLabel_periodicCursor_deltaF_unit.Visible = true;
			ultraLabel_periodicCursor_deltaT.Visible = true;
			ultraLabel_periodicCursor_deltaT_value.Visible = true;
			// The period is the reciprocal of that spacing; for example, 25 gives 0.04. When the
			// spacing is zero, float division yields infinity instead of throwing.
			ultraLabel_periodicCursor_deltaT_value.Text = (1f / Math.Abs(m_periodicCursorsCoord[1].X - m_periodicCursorsCoord[0].X)).ToString("0.###");
			ultraLabel_periodicCursor_deltaT_unit.Visible = true;
		}
	}
}
