/*
 * Handles the cursor and marker text boxes of a frequency-domain chart panel, and fills in its
 * indicator, marker and delta readouts. Typed X values reach SetMarkerPositionX,
 * SetDeltaCursorPositionX or SetPeriodicCursor1PositionX through a Return in KeyUp or through
 * Leave. SetMarkerPositionX snaps the value to the nearest chart sample, moves the annotation
 * line, redraws and returns the snapped text, which is written back into the box. The Enter
 * handlers here, and SetMarkerPositionX, write m_cursorTextBoxValue, one field shared by every
 * box, and Escape in any box restores that value. MoveDeltaCursors places the second delta line
 * from the first plus m_deltaGap, rebuilds m_deltaCursorsCoord and calls ShowDeltaValues, which
 * shows both points, their distance and an RMS over the samples between them.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel
    {

        #region event from UI
        /// <summary>
        /// Commits the typed marker 3 position when focus leaves the box, the same way a Return
        /// does in its KeyUp handler.
        /// </summary>
        private void textBox_marker3_value_Leave(object sender, EventArgs e)
        {
            // An empty box is left as it is, so clearing the text does not move the marker.
            if (textBox_marker3_valueX.Text != string.Empty)
            {
                // The box gets the returned text: the snapped X, or the marker's current X when
                // the text does not parse.
                textBox_marker3_valueX.Text = this.SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
            }
        }
        
        #region periodic cursors event
      
        /// <summary>
        /// Only Return and Escape are handled. Return commits the typed position and Escape puts
        /// the remembered text back, so other keys just edit the text.
        /// </summary>
        private void textBox_periodicCursor1_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_periodicCursor1_valueX.Text != string.Empty)
                {
                    textBox_periodicCursor1_valueX.Text = this.SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape only restores the text from m_cursorTextBoxValue; the cursor itself is
                // not moved. "0.###" keeps up to three decimals, so 12.5 shows as "12.5".
                textBox_periodicCursor1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
            }
        }
        #endregion

        #region marker event
        /// <summary>
        /// Same Return/Escape handling as the other cursor boxes, applied to marker 1 through the
        /// "M1" line.
        /// </summary>
        private void textBox_marker1_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_marker1_valueX.Text != string.Empty)
                {
                    textBox_marker1_valueX.Text = this.SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                textBox_marker1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
            }
        }

        /// <summary>
        /// Same handling for marker 2 through the "M2" line.
        /// </summary>
        private void textBox_marker2_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_marker2_valueX.Text != string.Empty)
                {
                    textBox_marker2_valueX.Text = this.SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                textBox_marker2_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
            }
        }

        #endregion

        #region marker 3

        /// <summary>
        /// Same handling for marker 3; its Leave handler above commits the value as well.
        /// </summary>
        private void textBox_marker3_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_marker3_valueX.Text != string.Empty)
                {
                    textBox_marker3_valueX.Text = this.SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                textBox_marker3_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
            }
        }
        #endregion

        #region delta cursors event
        /// <summary>
        /// Return commits the typed D1 position through SetDeltaCursorPositionX. Escape restores
        /// the text saved on Enter.
        /// </summary>
        private void textBox_delta1_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_delta1_valueX.Text != string.Empty)
                {
                    textBox_delta1_valueX.Text = this.SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                textBox_delta1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
            }
        }
        private void textBox_delta1_value_Enter(object sender, EventArgs e)
        {
            if (textBox_delta1_valueX.Text != string.Empty)
            {
                m_cursorTextBoxValue = Convert.ToDouble(textBox_delta1_valueX.Text);
            }
        }
        /// <summary>
        /// Commits D1 on focus loss and writes back the text returned by SetDeltaCursorPositionX.
        /// </summary>
        private void textBox_delta1_value_Leave(object sender, EventArgs e)
        {
            if (textBox_delta1_valueX.Text != string.Empty)
            {
                textBox_delta1_valueX.Text = this.SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
            }
        }
        /// <summary>
        /// Remembers the current gap on focus. If the text does not parse, the previous
        /// m_cursorTextBoxValue is kept.
        /// </summary>
        private void textBox_deltaCursor_deltaF_value_Enter(object sender, EventArgs e)
        {
            double typedGap;
            if (double.TryParse(textBox_deltaCursor_deltaF_value.Text, out typedGap))
            {
                m_cursorTextBoxValue = typedGap;
            }
        }
        /// <summary>
        /// Return turns the typed gap into an absolute D2 position. The result is D1's current X
        /// plus the gap: with D1 at 100 and a typed 25, D2 is asked to move to 125.
        /// </summary>
        private void textBox_deltaCursor_deltaF_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_deltaCursor_deltaF_value.Text != string.Empty)
                {
                    // m_cursorTextBoxValue is saved here and put back after the call, so Escape
                    // still restores the gap held before Return.
                    double oldValue = m_cursorTextBoxValue;
                    double typedGap;
                    if (!double.TryParse(textBox_deltaCursor_deltaF_value.Text, out typedGap))
                    {
                        // Text that does not parse leaves the cursors where they are.
                        return;
                    }
                    double deltaTwoXValue = (pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) + typedGap;
                    // The returned text is not written to the gap box here; the box gets its
                    // recomputed gap on Leave.
                    this.SetDeltaCursorPositionX("D2", deltaTwoXValue.ToString());
                    m_cursorTextBoxValue = oldValue;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Restores the gap text remembered on Enter.
                textBox_deltaCursor_deltaF_value.Text = m_cursorTextBoxValue.ToString("0.###");
            }
        }
        /// <summary>
        /// On focus loss, moves D2 to D1 plus the typed gap and turns the D2 position actually
        /// applied back into a gap.
        /// </summary>
        private void textBox_deltaCursor_deltaF_value_Leave(object sender, EventArgs e)
        {
            double typedGap;
            if (textBox_deltaCursor_deltaF_value.Text != string.Empty && double.TryParse(textBox_deltaCursor_deltaF_value.Text, out typedGap))
            {
                double deltaTwoXValue = (pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]) + typedGap;
                // With D1 at 100, a typed 25 and D2 placed at 124.8, the box shows 24.8. Math.Abs
                // keeps the gap positive even when D2 ends up left of D1.
                textBox_deltaCursor_deltaF_value.Text = Math.Abs(Convert.ToDouble(this.SetDeltaCursorPositionX("D2", deltaTwoXValue.ToString())) - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]).ToString("0.###");
            }
        }
        #endregion

        #region periodic deltaF cursors event

        /// <summary>
        /// Remembers the periodic gap on focus, for Escape. Unparsable text keeps the previous
        /// value.
        /// </summary>
        private void textBox_periodicCursor_deltaF_value_Enter(object sender, EventArgs e)
        {
            double typedGap;
            if (double.TryParse(textBox_periodicCursor_deltaF_value.Text, out typedGap))
            {
                m_cursorTextBoxValue = typedGap;
            }
        }
        /// <summary>
        /// Return snaps the end of the typed gap to the nearest sample X, then sets m_periodicGap
        /// from that sample before the periodic cursors move.
        /// </summary>
        private void textBox_periodicCursor_deltaF_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                float value1 = 0;
                float value2 = 0;
                double typedGap;
                if (textBox_periodicCursor_deltaF_value.Text != string.Empty && double.TryParse(textBox_periodicCursor_deltaF_value.Text, out typedGap))
                {
                    int deltaTwoPointNb;
                    // The target X is measured from the first periodic cursor, at
                    // m_periodicOneIndex in the annotation line array.
                    double deltaTwoXValue = (pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]) + typedGap;

                    // The point number assumes samples spaced pointsec apart starting at X = 0,
                    // truncated down. With target 125 and pointsec 2.5, this gives point 50, so
                    // samples 50 and 51 are compared.
                    deltaTwoPointNb = (int)(deltaTwoXValue / pointsec);
                    // Reads the X data of the two samples on either side of the target from the
                    // chart's X data property through the native cell getter.
                    Gigasoft.ProEssentials.Api.PEvgetcellW((pesgo1.PeSpecial as Gigasoft.ProEssentials.SpecialItems).HObject, PeXDataProperty, deltaTwoPointNb, ref value1);
                    Gigasoft.ProEssentials.Api.PEvgetcellW((pesgo1.PeSpecial as Gigasoft.ProEssentials.SpecialItems).HObject, PeXDataProperty, deltaTwoPointNb + 1, ref value2);

                    // The nearer sample wins and a tie goes to value2. With value1 = 125, value2 =
                    // 127.5 and target 126, value1 is chosen.
                    if (deltaTwoXValue - value1 < value2 - deltaTwoXValue)
                    {
                        // The gap becomes the snapped sample minus the first periodic cursor's X,
                        // and MovePeriodicCursors uses it to lay out the cursors.
                        m_periodicGap = (float)(value1 - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
                        deltaTwoXValue = value1;
                        this.MovePeriodicCursors();
                    }
                    else
                    {
                        m_periodicGap = (float)(value2 - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
                        deltaTwoXValue = value2;
                        this.MovePeriodicCursors();
                    }
                    // Rebuilds the chart image and repaints it so the moved cursors appear.
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Restores the gap text remembered on Enter without moving any cursor.
                textBox_periodicCursor_deltaF_value.Text = m_cursorTextBoxValue.ToString("0.###");
            }
        }
        /// <summary>
        /// Unlike Return, Leave uses the typed gap as it is and does not snap it to a sample.
        /// </summary>
        private void textBox_periodicCursor_deltaF_value_Leave(object sender, EventArgs e)
        {
            double typedGap;
            if (textBox_periodicCursor_deltaF_value.Text != string.Empty && double.TryParse(textBox_periodicCursor_deltaF_value.Text, out typedGap))
            {
                m_periodicGap = (float)typedGap;
                this.MovePeriodicCursors();
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Collapsing the group shrinks its hosting panel to the group box's height. Expanding
        /// restores the height kept in m_panelDeltaCursorsHeigth.
        /// </summary>
        private void ultraExpandableGroupBox_DeltaCursors_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (!ultraExpandableGroupBox_DeltaCursors.Expanded)
            {
                panel_deltaCursors.Height = ultraExpandableGroupBox_DeltaCursors.Height;
            }
            else
            {
                panel_deltaCursors.Height = m_panelDeltaCursorsHeigth;
            }
        }
        /// <summary>
        /// Same collapse and expand sizing for the periodic cursors panel, using
        /// m_panelPeriodicCursorsHeigth.
        /// </summary>
        private void ultraExpandableGroupBox_PeriodicCursors_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (!ultraExpandableGroupBox_PeriodicCursors.Expanded)
            {
                panel_periodicCursors.Height = ultraExpandableGroupBox_PeriodicCursors.Height;
            }
            else
            {
                panel_periodicCursors.Height = m_panelPeriodicCursorsHeigth;
            }
        }
        #endregion

        #region event from measure panel

        /// <summary>
        /// Labels and units are chosen by IsUltraSonic, while values are chosen by the sensor group
        /// type. Only the Ultrasound_Extended and Accelerometer_Extended groups write values; for
        /// any other group the value labels keep their previous text and visibility.
        /// </summary>
        private void ShowIndicatorValues()
        {
            //set indicators label
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                // Indicator captions come from localized resources for the current UI culture,
                // with one set for ultrasonic measurements and one for vibration.
                ultraLabel_indicator1_label.Text = _ResManager.GetString("US_indicator1", BLShared.CurrentUICulture);
                ultraLabel_indicator2_label.Text = _ResManager.GetString("US_indicator2", BLShared.CurrentUICulture);
                ultraLabel_indicator3_label.Text = _ResManager.GetString("US_indicator3", BLShared.CurrentUICulture);
                ultraLabel_indicator4_label.Text = _ResManager.GetString("US_indicator4", BLShared.CurrentUICulture);

                // In the ultrasonic layout indicator 4 has no unit; it shows the crest factor
                // below. Indicators 1 to 3 share the "US_unit" text.
                ultraLabel_indicator3_unit.Visible = true;
                ultraLabel_indicator4_unit.Visible = false;
                ultraLabel_indicator1_unit.Text = _ResManager.GetString("US_unit", BLShared.CurrentUICulture);
                ultraLabel_indicator2_unit.Text = _ResManager.GetString("US_unit", BLShared.CurrentUICulture);
                ultraLabel_indicator3_unit.Text = _ResManager.GetString("US_unit", BLShared.CurrentUICulture);
            }
            else
            {
                ultraLabel_indicator1_label.Text = _ResManager.GetString("Vib_indicator1", BLShared.CurrentUICulture);
                ultraLabel_indicator2_label.Text = _ResManager.GetString("Vib_indicator2", BLShared.CurrentUICulture);
                ultraLabel_indicator3_label.Text = _ResManager.GetString("Vib_indicator3", BLShared.CurrentUICulture);
                ultraLabel_indicator4_label.Text = _ResManager.GetString("Vib_indicator4", BLShared.CurrentUICulture);

                // In the vibration layout indicator 3 is the crest factor and shows no unit.
                // Indicators 1 and 2 use the acceleration unit and indicator 4 uses the velocity
                // unit.
                ultraLabel_indicator3_unit.Visible = false;
                ultraLabel_indicator4_unit.Visible = true;
                ultraLabel_indicator1_unit.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_indicator2_unit.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_indicator4_unit.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
            }

            //calculate indicators value
            MeasurementBusinessLogic bll = new MeasurementBusinessLogic(m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType);
            // The measurement is loaded again by m_measurementId through business logic built for
            // this node's sensor group.
            MeasurementBase tmpMeas = bll.RetrieveMeasurement(m_measurementId);

                if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                {
                    // Casts to ExtendedMeasurement, so for this group the retrieved measurement
                    // must be of that type. All four values show up to two decimals.
                    ultraLabel_indicator1_value.Text = Convert.ToDouble(((ExtendedMeasurement)tmpMeas).MeasuredPrimeValue).ToString("0.##");
                    ultraLabel_indicator2_value.Text = Convert.ToDouble(((ExtendedMeasurement)tmpMeas).MeasuredPeakValue).ToString("0.##");
                    ultraLabel_indicator3_value.Text = Convert.ToDouble(((ExtendedMeasurement)tmpMeas).RealPeakValue).ToString("0.##");
                    ultraLabel_indicator4_value.Text = Convert.ToDouble(((ExtendedMeasurement)tmpMeas).CrestFactor).ToString("0.##");

                    ultraLabel_indicator1_value.Visible = true;
                    ultraLabel_indicator2_value.Visible = true;
                    ultraLabel_indicator3_value.Visible = true;
                    ultraLabel_indicator4_value.Visible = true;
                }
                else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == UltraWave_Suite.Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                {
                    // Acceleration and velocity values go through the business-logic converters
                    // before display. The crest factor is shown as it is.
                    ultraLabel_indicator1_value.Text = MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(((AcceleroDynamicMeasurement)tmpMeas).MeasuredPrimeValue), false).ToString("0.##");
                    ultraLabel_indicator2_value.Text = MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(((AcceleroDynamicMeasurement)tmpMeas).RealPeakValue), false).ToString("0.##");
                    ultraLabel_indicator3_value.Text = Convert.ToDouble(((AcceleroDynamicMeasurement)tmpMeas).CrestFactor).ToString("0.##");
                    ultraLabel_indicator4_value.Text = MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(((AcceleroDynamicMeasurement)tmpMeas).Speed), false).ToString("0.##");

                    ultraLabel_indicator1_value.Visible = true;
                    ultraLabel_indicator2_value.Visible = true;
                    ultraLabel_indicator3_value.Visible = true;
                    ultraLabel_indicator4_value.Visible = true;
                }
        }
        
        /// <summary>
        /// markerIndex 1 to 3 reads m_markersCoord[markerIndex - 1]; any other index changes
        /// nothing. Markers 2 and 3 also show the separator line above their row.
        /// </summary>
        private void ShowMarkerValue(int markerIndex)
        {
            if (markerIndex == 1)
            {
                ultraLabel_marker1_label.Text = "M1";
                ultraLabel_marker1_label.Visible = true;
                textBox_marker1_valueX.Text = m_markersCoord[0].X.ToString("0.###");
                textBox_marker1_valueX.Visible = true;
                btn_edit_marker1.Visible = true;
                ultraLabel_marker1_unit_X.Text = m_FrequencyUnitValue;
                ultraLabel_marker1_unit_X.Visible = true;
                label_marker1_valueY.Text = m_markersCoord[0].Y.ToString("0.###");
                label_marker1_valueY.Visible = true;
                if (m_dynamicMeasurementNode.IsUltraSonic)
                {
                    // The Y unit follows the same choice in every marker row: a resource string
                    // for ultrasonic measurements, acceleration when no special FFT function is
                    // set, and velocity otherwise.
                    ultraLabel_marker1_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                }
                else if (m_SpecialFFTFunction == SpecialFFTFunction.None)
                {
                    ultraLabel_marker1_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                }
                else
                {
                    ultraLabel_marker1_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
                }
                ultraLabel_marker1_unit_Y.Visible = true;
            }
            else if (markerIndex == 2)
            {
                // Shows the separator line above the marker 2 row, then fills the row from
                // m_markersCoord[1].
                ultraLabel_markerLine1.Visible = true;
                
                ultraLabel_marker2_label.Text = "M2"; 
                ultraLabel_marker2_label.Visible = true;
                textBox_marker2_valueX.Text = m_markersCoord[1].X.ToString("0.###");
                textBox_marker2_valueX.Visible = true;
                btn_edit_marker2.Visible = true;
                ultraLabel_marker2_unit_X.Text = m_FrequencyUnitValue;
                ultraLabel_marker2_unit_X.Visible = true;
                label_marker2_valueY.Text = m_markersCoord[1].Y.ToString("0.###");
                label_marker2_valueY.Visible = true;
                if (m_dynamicMeasurementNode.IsUltraSonic)
                {
                    ultraLabel_marker2_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                }
                else if (m_SpecialFFTFunction == SpecialFFTFunction.None)
                {
                    ultraLabel_marker2_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                }
                else
                {
                    ultraLabel_marker2_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
                }
                ultraLabel_marker2_unit_Y.Visible = true;
            }
            else if(markerIndex == 3)
            {
                // Shows the separator line above the marker 3 row, then fills the row from
                // m_markersCoord[2].
                ultraLabel_markerLine2.Visible = true; 
                
                ultraLabel_marker3_label.Text = "M3"; 
                ultraLabel_marker3_label.Visible = true;
                textBox_marker3_valueX.Text = m_markersCoord[2].X.ToString("0.###");
                textBox_marker3_valueX.Visible = true;
                btn_edit_marker3.Visible = true;
                ultraLabel_marker3_unit_X.Text = m_FrequencyUnitValue;
                ultraLabel_marker3_unit_X.Visible = true;
                label_marker3_valueY.Text = m_markersCoord[2].Y.ToString("0.###");
                label_marker3_valueY.Visible = true;
                if (m_dynamicMeasurementNode.IsUltraSonic)
                {
                    ultraLabel_marker3_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                }
                else if (m_SpecialFFTFunction == SpecialFFTFunction.None)
                {
                    ultraLabel_marker3_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                }
                else
                {
                    ultraLabel_marker3_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
                }
                ultraLabel_marker3_unit_Y.Visible = true;
            }
        }
       
        /// <summary>
        /// cursorName is the key into vertLinesIndex, which gives the annotation line's index. The
        /// method returns the X actually applied, formatted with up to three decimals.
        /// </summary>
        private string SetMarkerPositionX(string cursorName ,string positionString)
        {
            float value1 = 0;
            float value2 = 0;

            int pointNb;

            double stringValue;
            if (!double.TryParse(positionString, out stringValue))
            {
                // Unparsable input moves nothing and returns the line's current X, so the caller's
                // box reverts to the real position.
                return pesgo1.PeAnnotation.Line.XAxis[(int)vertLinesIndex[cursorName]].ToString("0.###");
            }
            // The point number uses the same truncation as the periodic gap: with pointsec 2.5 and
            // a typed 126, pointNb is 50.
            pointNb = (int)(stringValue / pointsec);
            Gigasoft.ProEssentials.Api.PEvgetcellW((pesgo1.PeSpecial as Gigasoft.ProEssentials.SpecialItems).HObject, PeXDataProperty, pointNb, ref value1);
            Gigasoft.ProEssentials.Api.PEvgetcellW((pesgo1.PeSpecial as Gigasoft.ProEssentials.SpecialItems).HObject, PeXDataProperty, pointNb + 1, ref value2);
            int tmpIndex = (int)vertLinesIndex[cursorName];
            // Picks whichever neighbouring sample X is nearer, with ties going to the later
            // sample. The annotation line is moved to it.
            if (stringValue - value1 < value2 - stringValue)
            {
                pesgo1.PeAnnotation.Line.XAxis[tmpIndex] = value1;
                stringValue = value1;
            }
            else
            {
                pesgo1.PeAnnotation.Line.XAxis[tmpIndex] = value2;
                stringValue = value2;
            }

            // Marker coordinates and readouts are refreshed only for lines whose annotation text
            // contains "|HM". Other lines are only moved and redrawn.
            if (pesgo1.PeAnnotation.Line.XAxisText[tmpIndex].Contains("|HM"))
            {
                // The marker number is the single character at position 3 of the annotation text.
                // It must be a digit that indexes m_markersCoord, with 1 meaning entry 0.
                int markerIndex = Convert.ToInt32(pesgo1.PeAnnotation.Line.XAxisText[tmpIndex].Substring(3, 1));
                //resave markerVale
                m_markersCoord[markerIndex - 1] = new System.Drawing.PointF((float)pesgo1.PeAnnotation.Line.XAxis[tmpIndex], this.GetYValue(pesgo1.PeAnnotation.Line.XAxis[tmpIndex]));
                // The cursor name, not the parsed marker number, decides which row's X box and Y
                // label are rewritten.
                if (cursorName.Contains("M1"))
                {
                    textBox_marker1_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[tmpIndex].ToString("0.###");
                    label_marker1_valueY.Text = this.GetYValue(pesgo1.PeAnnotation.Line.XAxis[tmpIndex]).ToString("0.###");
                }
                else if (cursorName.Contains("M2"))
                {
                    textBox_marker2_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[tmpIndex].ToString("0.###");
                    label_marker2_valueY.Text = this.GetYValue(pesgo1.PeAnnotation.Line.XAxis[tmpIndex]).ToString("0.###");
                }
                else if (cursorName.Contains("M3"))
                {
                    textBox_marker3_valueX.Text = pesgo1.PeAnnotation.Line.XAxis[tmpIndex].ToString("0.###");
                    label_marker3_valueY.Text = this.GetYValue(pesgo1.PeAnnotation.Line.XAxis[tmpIndex]).ToString("0.###");
                }

                // Updating the remembered value means a later Escape restores the newly applied
                // position, not the one from before.
                m_cursorTextBoxValue = pesgo1.PeAnnotation.Line.XAxis[tmpIndex];
            }

            
            // Rebuilds and repaints the chart so the moved line is drawn.
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();

            return stringValue.ToString("0.###");
        }

        /// <summary>
        /// D2 must sit at m_deltaOneIndex + 1 in the annotation line array, right after D1. It is
        /// placed m_deltaGap to the right of D1.
        /// </summary>
        private void MoveDeltaCursors()
        {
            try
            {
                pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] = (float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] + m_deltaGap;
                // The list is rebuilt as exactly two entries, D1 then D2, which ShowDeltaValues
                // reads by index 0 and 1.
                m_deltaCursorsCoord.Clear();
                m_deltaCursorsCoord.Add(new System.Drawing.PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex])));
                m_deltaCursorsCoord.Add(new System.Drawing.PointF((float)pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1], GetYValue(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1])));

                // Redraws the chart before the readouts are refreshed.
                pesgo1.PeFunction.ResetImage(0, 0);
                pesgo1.Refresh();

                ShowDeltaValues();
            }
            catch(Exception ex)
            {
                // Any failure while moving or displaying is shown in an error box and logged, not
                // thrown to the caller.
                MessageBox.Show(ex.Message, _ResManager.GetString("String1", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Needs m_deltaCursorsCoord to hold D1 at index 0 and D2 at index 1, as MoveDeltaCursors
        /// leaves it.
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

            ultraLabel_delta1_unit_X.Text = m_FrequencyUnitValue;
            ultraLabel_delta1_unit_X.Visible = true;
            ultraLabel_delta2_unit_X.Text = m_FrequencyUnitValue;
            ultraLabel_delta2_unit_X.Visible = true;
            // The Y units and the RMS unit follow the same ultrasonic, acceleration or velocity
            // choice as the marker rows.
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                ultraLabel_delta1_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                ultraLabel_delta2_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                ultraLabel_deltaCursor_RMSdeltaF_unit.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
            }
            else if (m_SpecialFFTFunction == SpecialFFTFunction.None)
            {
                ultraLabel_delta1_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_delta2_unit_Y.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_deltaCursor_RMSdeltaF_unit.Text = Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
            }
            else
            {
                ultraLabel_delta1_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
                ultraLabel_delta2_unit_Y.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
                ultraLabel_deltaCursor_RMSdeltaF_unit.Text = Sensor.SensorBusinessLogic.VelocityMeasureUnit();
            }
            ultraLabel_delta1_unit_Y.Visible = true;
            ultraLabel_delta2_unit_Y.Visible = true;

            ultraLabel_deltaLine1.Visible = true;
            ultraLabel_deltaCursor_deltaF.Visible = true;
            // The displayed gap is the absolute X distance, so it stays positive when D2 is left
            // of D1.
            textBox_deltaCursor_deltaF_value.Text = Math.Abs((m_deltaCursorsCoord[1].X - m_deltaCursorsCoord[0].X)).ToString("0.###");
            textBox_deltaCursor_deltaF_value.Visible = true;
            btn_edit_deltaCursor_deltaFreq.Visible = true;
            ultraLabel_deltaCursor_deltaF_Unit.Visible = true;

            ultraLabel_deltaCursor_RMSdeltaF.Visible = true;
            ultraLabel_deltaCursor_RMSdeltaF_value.Visible = true;

            //set point2 nb
            int tmpD2PointNb = (int)(pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex + 1] / pointsec);
            m_D2PointNb = tmpD2PointNb;

            // -1 marks a point number that is not set. Without Y data or either point, the RMS
            // label is cleared.
            if (MyYData != null && m_D1PointNb != -1 && m_D2PointNb != -1)
            {
                //calculate the RMS between the two delta deltaF cursors
                double tmpRMS = 0;
                // Sums the squared Y values from D1's sample to D2's sample, both included. If
                // D2's number is below D1's, the loop does not run and the result is 0.
                for (int i = m_D1PointNb; i <= m_D2PointNb; i++)
                {
                    tmpRMS += Math.Pow(MyYData[i], 2);
                }
                // The sum is divided by m_enbwCoef before the square root. With Y values 1, 2, 2
                // and m_enbwCoef 1.5, the sum is 9 and the result is sqrt(6) ≈ 2.449.
                tmpRMS = Math.Sqrt(tmpRMS / m_enbwCoef);
                ultraLabel_deltaCursor_RMSdeltaF_value.Text = tmpRMS.ToString("0.###");
            }
            else
            {
                ultraLabel_deltaCursor_RMSdeltaF_value.Text = string.Empty;
            }
            ultraLabel_deltaCursor_deltaF_Unit.Text = m_FrequencyUnitValue;
            ultraLabel_deltaCursor_RMSdeltaF_unit.Visible = true;
        }
        #endregion
    }
}
