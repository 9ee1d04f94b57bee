/*
 * Drives the time-domain panel's marker, delta-cursor and periodic-cursor text boxes, its
 * collapsible group boxes and its indicator labels, and also holds two signal helpers: a
 * four-stage biquad filter and a sine generator. Each cursor text box follows one cycle. Enter
 * saves the current number in m_cursorTextBoxValue. Return or Leave sends the typed text to
 * SetMarkerPositionX, SetDeltaCursorPositionX or SetPeriodicCursor1PositionX. Escape puts the
 * saved number back. All the boxes share the single m_cursorTextBoxValue field, so Escape restores
 * whatever was saved by the last Enter. Marker labels are updated through BeginInvoke, and the
 * indicator labels are filled from resources and from the current measurement object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Numerics;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    public partial class TimeDomainPanel : UserControl
    {
        /// <summary>
        /// Property id passed to Api.PEvgetcellW so that it returns one X value of the graph's data
        /// for a given point index; the periodic gap handler uses it to read the X values of
        /// neighbouring samples.
        /// </summary>
        private const int XDataCellProperty = 3013;

        /// <summary>
        /// Filters one sample through four biquad sections in series. Each section computes w =
        /// b0*x + b1*x1 + b2*x2 and then y = a0*w - a1*y1 - a2*y2, so a0 scales the whole
        /// feed-forward sum. Every coefficient and register array must hold at least four entries,
        /// and the registers are updated in place, so the caller must keep them between samples to
        /// carry the filter state. Example: with b0 = a0 = 1 and all other coefficients 0 in every
        /// stage, the output equals the input.
        /// </summary>
        private float IIRFilterBiquadForm1(float input, double[] a0, double[] a1, double[] a2, double[] b0, double[] b1, double[] b2, ref double[] regX1, ref double[] regX2, ref double[] regY1, ref double[] regY2)
        {
            float output;

            // The first section takes the raw input sample. The math is done in double and cast to
            // float at each step.
            float inputDelay = (float)(input * b0[0] + b1[0] * regX1[0] + b2[0] * regX2[0]);
            output = (float)(a0[0] * inputDelay - a1[0] * regY1[0] - a2[0] * regY2[0]);

            // The delay lines shift only after the output is computed. The old x1 becomes x2, and
            // the current input becomes x1, with the outputs treated the same way. If the shift
            // ran first, the current sample would be used as its own previous value.
            regX2[0] = regX1[0];
            regX1[0] = input;
            regY2[0] = regY1[0];
            regY1[0] = output;

            // The second section's input is regY1[0], which is the first section's output stored a
            // moment earlier, so the stages must run in this order.
            inputDelay = (float)(regY1[0] * b0[1] + b1[1] * regX1[1] + b2[1] * regX2[1]);
            output = (float)(a0[1] * inputDelay - a1[1] * regY1[1] - a2[1] * regY2[1]);

            regX2[1] = regX1[1];
            regX1[1] = regY1[0];
            regY2[1] = regY1[1];
            regY1[1] = output;

            // The third and fourth sections chain the same way, each reading the previous
            // section's newest output from regY1.
            inputDelay = (float)(regY1[1] * b0[2] + b1[2] * regX1[2] + b2[2] * regX2[2]);
            output = (float)(a0[2] * inputDelay - a1[2] * regY1[2] - a2[2] * regY2[2]);

            regX2[2] = regX1[2];
            regX1[2] = regY1[1];
            regY2[2] = regY1[2];
            regY1[2] = output;

            inputDelay = (float)(regY1[2] * b0[3] + b1[3] * regX1[3] + b2[3] * regX2[3]);
            output = (float)(a0[3] * inputDelay - a1[3] * regY1[3] - a2[3] * regY2[3]);

            regX2[3] = regX1[3];
            regX1[3] = regY1[2];
            regY2[3] = regY1[3];
            regY1[3] = output;

            // The fourth section's output is returned, and regY1[3] now holds the same value.
            return output;
        }

        /// <summary>
        /// Builds nbOfSampleMixer samples of a sine wave with amplitude 2 at mixerFreq, sampled at
        /// samplerate. Example: at samplerate 8000 and mixerFreq 1000, sample n = 2 gives t =
        /// 0.00025 and an angle of π/2, so its value is 2. A count of zero or less returns an empty
        /// list, and a samplerate of 0 gives NaN samples.
        /// </summary>
        private List<float> GetMixerSignal(long nbOfSampleMixer, int samplerate, int mixerFreq)
        {
            List<float> mixerSignal = new List<float>();

            for (int n = 0; n < nbOfSampleMixer; n++)
            {
                // The cast to double avoids integer division, which would make t zero for every n
                // below samplerate.
                double t = n / (double)samplerate;
                mixerSignal.Add((float)(2 * Math.Sin(mixerFreq * t * 2 * Math.PI)));
            }

            return mixerSignal;
        }

        /// <summary>
        /// Only raises the m_addingPeriodicCursor flag. Clicking while the periodic cursors are
        /// already shown does nothing.
        /// </summary>
        private void btn_addPeriodicCursor_Click(object sender, EventArgs e)
        {
            if (!this.m_periodicCursorShowed)
            {
                this.m_addingPeriodicCursor = true;
            }
        }

        private void FrequencyDomainPanel_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When expanded, the panel returns to its stored height m_panelMarkersHeigth. When
        /// collapsed, it shrinks to the group box's own height so that the space below is freed.
        /// </summary>
        private void ultraExpandableGroupBox_markers_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (ultraExpandableGroupBox_markers.Expanded)
            {
                panel_markers.Height = m_panelMarkersHeigth;
            }
            else
            {
                panel_markers.Height = ultraExpandableGroupBox_markers.Height;
            }
        }

        /// <summary>
        /// Saves the current P1 value on focus so that Escape can restore it. An empty box leaves
        /// the previously saved value in place.
        /// </summary>
        private void textBox_periodicCursor1_value_Enter(object sender, EventArgs e)
        {
            if (textBox_periodicCursor1_valueX.Text != string.Empty)
            {
                this.m_cursorTextBoxValue = Convert.ToDouble(this.textBox_periodicCursor1_valueX.Text);
            }
        }

        /// <summary>
        /// Commits the typed P1 position and shows the string returned by
        /// SetPeriodicCursor1PositionX, which may differ from what was typed.
        /// </summary>
        private void textBox_periodicCursor1_value_Leave(object sender, EventArgs e)
        {
            if (textBox_periodicCursor1_valueX.Text != string.Empty)
            {
                textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
            }
        }

        /// <summary>
        /// The three marker Enter handlers save their box's current number in the shared
        /// m_cursorTextBoxValue, just as the P1 handler does.
        /// </summary>
        private void textBox_marker1_value_Enter(object sender, EventArgs e)
        {
            if (textBox_marker1_valueX.Text != string.Empty)
            {
                this.m_cursorTextBoxValue = Convert.ToDouble(this.textBox_marker1_valueX.Text);
            }
        }

        private void textBox_marker2_value_Enter(object sender, EventArgs e)
        {
            if (textBox_marker2_valueX.Text != string.Empty)
            {
                this.m_cursorTextBoxValue = Convert.ToDouble(this.textBox_marker2_valueX.Text);
            }
        }

        private void textBox_marker3_value_Enter(object sender, EventArgs e)
        {
            if (textBox_marker3_valueX.Text != string.Empty)
            {
                this.m_cursorTextBoxValue = Convert.ToDouble(this.textBox_marker3_valueX.Text);
            }
        }

        /// <summary>
        /// Leaving a marker box commits its text through SetMarkerPositionX under that marker's
        /// name and shows the returned string.
        /// </summary>
        private void textBox_marker1_value_Leave(object sender, EventArgs e)
        {
            if (textBox_marker1_valueX.Text != string.Empty)
            {
                textBox_marker1_valueX.Text = SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
            }
        }

        private void textBox_marker2_value_Leave(object sender, EventArgs e)
        {
            if (textBox_marker2_valueX.Text != string.Empty)
            {
                textBox_marker2_valueX.Text = SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
            }
        }

        private void textBox_marker3_value_Leave(object sender, EventArgs e)
        {
            if (textBox_marker3_valueX.Text != string.Empty)
            {
                textBox_marker3_valueX.Text = SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
            }
        }

        /// <summary>
        /// Return commits the text exactly as Leave does. Escape restores the number saved on
        /// Enter, formatted to at most three decimals, so 1.23456 becomes "1.235" and 12.5 stays
        /// "12.5".
        /// </summary>
        private void textBox_periodicCursor1_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBox_periodicCursor1_valueX.Text != string.Empty)
                {
                    textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                textBox_periodicCursor1_valueX.Text = this.m_cursorTextBoxValue.ToString("0.###");
            }
        }

        /// <summary>
        /// Same Return and Escape handling as for P1, applied to marker M1. The M2 and M3 handlers
        /// below repeat it.
        /// </summary>
        private void textBox_marker1_value_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBox_marker1_valueX.Text != string.Empty)
                {
                    textBox_marker1_valueX.Text = SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.textBox_marker1_valueX.Text = this.m_cursorTextBoxValue.ToString("0.###");
            }
        }

        private void textBox_marker2_value_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBox_marker2_valueX.Text != string.Empty)
                {
                    textBox_marker2_valueX.Text = SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.textBox_marker2_valueX.Text = this.m_cursorTextBoxValue.ToString("0.###");
            }
        }

        private void textBox_marker3_value_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBox_marker3_valueX.Text != string.Empty)
                {
                    textBox_marker3_valueX.Text = SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.textBox_marker3_valueX.Text = this.m_cursorTextBoxValue.ToString("0.###");
            }
        }

        /// <summary>
        /// Delta cursor D1 uses the same cycle, but commits through SetDeltaCursorPositionX.
        /// </summary>
        private void textBox_delta1_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.textBox_delta1_valueX.Text != string.Empty)
                {
                    textBox_delta1_valueX.Text = SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.textBox_delta1_valueX.Text = this.m_cursorTextBoxValue.ToString("0.###");
            }
        }

        private void textBox_delta1_value_Enter(object sender, EventArgs e)
        {
            if (textBox_delta1_valueX.Text != string.Empty)
            {
                this.m_cursorTextBoxValue = Convert.ToDouble(this.textBox_delta1_valueX.Text);
            }
        }

        private void textBox_delta1_value_Leave(object sender, EventArgs e)
        {
            if (textBox_delta1_valueX.Text != string.Empty)
            {
                textBox_delta1_valueX.Text = SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
            }
        }

        /// <summary>
        /// The delta box holds a gap relative to D1, not an absolute position. TryParse is used, so
        /// text that is not a number leaves the saved value unchanged.
        /// </summary>
        private void textBox_deltaCursor_deltaT_value_Enter(object sender, EventArgs e)
        {
            double typedGap;
            if (double.TryParse(this.textBox_deltaCursor_deltaT_value.Text, out typedGap))
            {
                this.m_cursorTextBoxValue = typedGap;
            }
        }

        /// <summary>
        /// On Return, the typed gap is added to D1's current X to get the absolute position
        /// requested for D2. Example: D1 at 2.0 and a typed gap of 0.5 request D2 at 2.5. Unlike
        /// Leave, Return does not rewrite the text box.
        /// </summary>
        private void textBox_deltaCursor_deltaT_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_deltaCursor_deltaT_value.Text != string.Empty)
                {
                    double deltaOneXOldValue = this.m_cursorTextBoxValue;
                    double typedGap;
                    if (!double.TryParse(this.textBox_deltaCursor_deltaT_value.Text, out typedGap))
                    {
                        return;
                    }
                    // D1's X is read from the chart's line annotations at m_deltaOneIndex, so that
                    // index must be valid before this runs.
                    double Ds2 = (pesgo1.PeAnnotation.Line.XAxis[this.m_deltaOneIndex] + typedGap);
                    string Ds2s = SetDeltaCursorPositionX("D2", Ds2.ToString());
                    // Puts back the value captured before SetDeltaCursorPositionX, so Escape
                    // afterwards still shows the gap saved on Enter.
                    this.m_cursorTextBoxValue = deltaOneXOldValue;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                textBox_deltaCursor_deltaT_value.Text = this.m_cursorTextBoxValue.ToString("0.###");
            }
        }

        /// <summary>
        /// Commits the gap, then shows the gap that SetDeltaCursorPositionX actually applied.
        /// Example: D1 at 2.0 and a typed 0.5 request 2.5; if the setter returns "2.48", the box
        /// shows 0.48.
        /// </summary>
        private void textBox_deltaCursor_deltaT_value_Leave(object sender, EventArgs e)
        {
            if (textBox_deltaCursor_deltaT_value.Text != string.Empty)
            {
                double typedGap;
                if (!double.TryParse(textBox_deltaCursor_deltaT_value.Text, out typedGap))
                {
                    return;
                }
                double Ds2 = (pesgo1.PeAnnotation.Line.XAxis[this.m_deltaOneIndex] + typedGap);
                string DsString = SetDeltaCursorPositionX("D2", Ds2.ToString());

                // Converts the returned absolute D2 position back into a gap by subtracting D1's
                // X.
                double newValue = Convert.ToDouble(DsString) - pesgo1.PeAnnotation.Line.XAxis[this.m_deltaOneIndex];
                textBox_deltaCursor_deltaT_value.Text = (newValue).ToString("0.###");
                // The rounded gap shown in the box becomes the new value restored by Escape.
                this.m_cursorTextBoxValue = Convert.ToDouble(this.textBox_deltaCursor_deltaT_value.Text);
            }
        }

        /// <summary>
        /// Saves the periodic gap on focus, and ignores text that does not parse as a number.
        /// </summary>
        private void textBox_periodicCursor_deltaT_value_Enter(object sender, EventArgs e)
        {
            double typedGap;
            if (double.TryParse(this.textBox_periodicCursor_deltaT_value.Text, out typedGap))
            {
                this.m_cursorTextBoxValue = typedGap;
            }
        }

        /// <summary>
        /// On Return, the typed gap is moved onto the nearest real sample before the periodic
        /// cursors are moved, and the box itself is not rewritten.
        /// </summary>
        private void textBox_periodicCursor_deltaT_value_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBox_periodicCursor_deltaT_value.Text != string.Empty)
                {
                    double typedGap;
                    if (!double.TryParse(this.textBox_periodicCursor_deltaT_value.Text, out typedGap))
                    {
                        return;
                    }
                    // Target X is P1's X plus the typed gap. The sample index is estimated as X /
                    // pointsec, truncated, which assumes samples are spaced pointsec apart
                    // starting at 0.
                    double Xd1 = pesgo1.PeAnnotation.Line.XAxis[this.m_periodicOneIndex] + typedGap;
                    int Id1 = (int)(Xd1 / this.pointsec);
                    double Xi1 = 0;
                    double Xi2 = 0;
                    // Reads the X values of the estimated sample and the one after it, so that the
                    // target can be placed between two real samples.
                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, Id1, ref Xi1);
                    Api.PEvgetcellW(pesgo1.PeSpecial.HObject, XDataCellProperty, Id1 + 1, ref Xi2);

                    // Picks the closer sample, and a tie goes to the later one. Example: pointsec
                    // 0.01, P1 at 0.10 and a typed 0.034 give 0.134, index 13, samples 0.13 and
                    // 0.14; 0.004 < 0.006, so the gap becomes 0.03.
                    if (((Xd1 - Xi1) < (Xi2 - Xd1)))
                    {
                        this.m_periodicGap = (float)(Xi1 - pesgo1.PeAnnotation.Line.XAxis[this.m_periodicOneIndex]);
                        Xd1 = Xi1;
                        MovePeriodicCursors();
                    }
                    else
                    {
                        this.m_periodicGap = (float)(Xi2 - pesgo1.PeAnnotation.Line.XAxis[this.m_periodicOneIndex]);
                        Xd1 = Xi2;
                        MovePeriodicCursors();
                    }

                    // The chart image is rebuilt and repainted so that the moved cursors appear.
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.textBox_periodicCursor_deltaT_value.Text = this.m_cursorTextBoxValue.ToString("0.###");
            }
        }

        /// <summary>
        /// Unlike Return, Leave applies the typed gap exactly as typed, without moving it onto a
        /// sample, and then redraws the chart.
        /// </summary>
        private void textBox_periodicCursor_deltaT_value_Leave(object sender, EventArgs e)
        {
            if (textBox_periodicCursor_deltaT_value.Text != string.Empty)
            {
                double typedGap;
                if (!double.TryParse(textBox_periodicCursor_deltaT_value.Text, out typedGap))
                {
                    return;
                }
                this.m_periodicGap = (float)typedGap;
                MovePeriodicCursors();
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Refresh();
            }
        }

        /// <summary>
        /// Same expand and collapse sizing as the markers group, using m_panelDeltaCursorsHeigth.
        /// </summary>
        private void ultraExpandableGroupBox_DeltaCursors_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (ultraExpandableGroupBox_DeltaCursors.Expanded)
            {
                panel_deltaCursors.Height = m_panelDeltaCursorsHeigth;
            }
            else
            {
                panel_deltaCursors.Height = ultraExpandableGroupBox_DeltaCursors.Height;
            }
        }

        /// <summary>
        /// Same sizing again for the periodic cursor panel, using m_panelPeriodicCursorsHeigth.
        /// </summary>
        private void ultraExpandableGroupBox_PeriodicCursors_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (ultraExpandableGroupBox_PeriodicCursors.Expanded)
            {
                panel_periodicCursors.Height = m_panelPeriodicCursorsHeigth;
            }
            else
            {
                panel_periodicCursors.Height = ultraExpandableGroupBox_PeriodicCursors.Height;
            }
        }

        private void TimeDomainPanel_Resize(object sender, EventArgs e)
        {

        }

        private void FreqDomainFromTimeDomain_Click(object sender, EventArgs e)
        {
            // Hands the switch over to the owning m_lifeTileViewForm.
            this.m_lifeTileViewForm.SwitchFromTimeDomainToFrequencyDomainUS();
        }

        /// <summary>
        /// method, assigns the Value to the correct items in the indicator panel
        /// </summary>
        private void ShowIndicatorValues()
        {
            // Indicator captions come from resources with the prefix US_ or Vib_ in the current UI
            // culture. Ultrasonic mode shows the unit label of indicator 3 and hides that of
            // indicator 4, and vibration mode does the reverse.
            if (this.m_dynamicMeasurementNode.IsUltraSonic)
            {
                this.ultraLabel_indicator1_label.Text = this._ResManager.GetString("US_indicator1", BLShared.CurrentUICulture);
                this.ultraLabel_indicator2_label.Text = this._ResManager.GetString("US_indicator2", BLShared.CurrentUICulture);
                this.ultraLabel_indicator3_label.Text = this._ResManager.GetString("US_indicator3", BLShared.CurrentUICulture);
                this.ultraLabel_indicator4_label.Text = this._ResManager.GetString("US_indicator4", BLShared.CurrentUICulture);

                this.ultraLabel_indicator3_unit.Visible = true;
                this.ultraLabel_indicator4_unit.Visible = false;

                this.ultraLabel_indicator1_unit.Text = this._ResManager.GetString("US_unit", BLShared.CurrentUICulture);
                this.ultraLabel_indicator2_unit.Text = this._ResManager.GetString("US_unit", BLShared.CurrentUICulture);
                this.ultraLabel_indicator3_unit.Text = this._ResManager.GetString("US_unit", BLShared.CurrentUICulture);

            }
            else
            {
                this.ultraLabel_indicator1_label.Text = this._ResManager.GetString("Vib_indicator1", BLShared.CurrentUICulture);
                this.ultraLabel_indicator2_label.Text = this._ResManager.GetString("Vib_indicator2", BLShared.CurrentUICulture);
                this.ultraLabel_indicator3_label.Text = this._ResManager.GetString("Vib_indicator3", BLShared.CurrentUICulture);
                this.ultraLabel_indicator4_label.Text = this._ResManager.GetString("Vib_indicator4", BLShared.CurrentUICulture);

                this.ultraLabel_indicator3_unit.Visible = false;
                this.ultraLabel_indicator4_unit.Visible = true;
                // In vibration mode, the units come from the sensor logic's acceleration and
                // velocity units rather than from resources.
                this.ultraLabel_indicator1_unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                this.ultraLabel_indicator2_unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                this.ultraLabel_indicator4_unit.Text = SensorBusinessLogic.VelocityMeasureUnit();
            }

            // Values are chosen by sensor group, and m_Measurement is cast directly to the
            // matching type, so it must be an ExtendedMeasurement for this group. Any other group
            // leaves the value labels as they were.
            if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
            {
                // Each value is shown with at most two decimals, so 3.14159 becomes "3.14".
                // Indicator 2 shows MeasuredPeakValue here, while the accelerometer branch shows
                // RealPeakValue.
                this.ultraLabel_indicator1_value.Text = Convert.ToDouble(((ExtendedMeasurement)this.m_Measurement).MeasuredPrimeValue).ToString("0.##");
                this.ultraLabel_indicator2_value.Text = Convert.ToDouble(((ExtendedMeasurement)this.m_Measurement).MeasuredPeakValue).ToString("0.##");
                this.ultraLabel_indicator3_value.Text = Convert.ToDouble(((ExtendedMeasurement)this.m_Measurement).RealPeakValue).ToString("0.##");
                this.ultraLabel_indicator4_value.Text = Convert.ToDouble(((ExtendedMeasurement)this.m_Measurement).CrestFactor).ToString("0.##");
                this.ultraLabel_indicator1_value.Visible = true;
                this.ultraLabel_indicator2_value.Visible = true;
                this.ultraLabel_indicator3_value.Visible = true;
                this.ultraLabel_indicator4_value.Visible = true;

            }
            else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
            {
                // Acceleration and speed values are passed through the conversion helpers with
                // false before display, while the crest factor is shown as stored. m_Measurement
                // must be an AcceleroDynamicMeasurement in this branch.
                this.ultraLabel_indicator1_value.Text = MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(((AcceleroDynamicMeasurement)this.m_Measurement).MeasuredPrimeValue), false).ToString("0.##");
                this.ultraLabel_indicator2_value.Text = MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(((AcceleroDynamicMeasurement)this.m_Measurement).RealPeakValue), false).ToString("0.##");
                this.ultraLabel_indicator3_value.Text = Convert.ToDouble(((AcceleroDynamicMeasurement)this.m_Measurement).CrestFactor).ToString("0.##");
                this.ultraLabel_indicator4_value.Text = MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(((AcceleroDynamicMeasurement)this.m_Measurement).Speed), false).ToString("0.##");
                this.ultraLabel_indicator1_value.Visible = true;
                this.ultraLabel_indicator2_value.Visible = true;
                this.ultraLabel_indicator3_value.Visible = true;
                this.ultraLabel_indicator4_value.Visible = true;
            }
        }
        /// <summary>
        /// Stores each value in its m_indicator field and shows it to two decimals, and a null
        /// value blanks the label.
        /// </summary>
        private void UpdateIndicatorValues(double? indicator1Value, double? indicator2Value, double? indicator3Value, double? indicator4Value)
        {

            this.m_indicator1Value = indicator1Value;
            if (indicator1Value == null)
            {
                this.ultraLabel_indicator1_value.Text = "";
            }
            else
            {
                this.ultraLabel_indicator1_value.Text = Convert.ToDouble(indicator1Value).ToString("0.##");
            }

            this.m_indicator2Value = indicator2Value;
            if (indicator2Value == null)
            {
                this.ultraLabel_indicator2_value.Text = "";
            }
            else
            {
                this.ultraLabel_indicator2_value.Text = Convert.ToDouble(indicator2Value).ToString("0.##");
            }

            this.m_indicator3Value = indicator3Value;
            if (indicator3Value == null)
            {
                this.ultraLabel_indicator3_value.Text = "";
            }
            else
            {
                this.ultraLabel_indicator3_value.Text = Convert.ToDouble(indicator3Value).ToString("0.##");
            }

            // Indicator 4 differs from the others: a null clears the label but keeps the previous
            // m_indicator4Value, because the field is written only when a value is present.
            if (indicator4Value == null)
            {
                this.ultraLabel_indicator4_value.Text = "";
            }
            else
            {
                this.m_indicator4Value = Convert.ToDouble(indicator4Value);
                this.ultraLabel_indicator4_value.Text = Convert.ToDouble(indicator4Value).ToString("0.##");
            }
        }

        /// <summary>
        /// Shows the coordinates of marker 1 or marker 2 from m_markersCoord[0] or
        /// m_markersCoord[1]; any other index does nothing. Each update is queued with BeginInvoke
        /// to the thread that owns the control. The lambdas read m_markersCoord when they run, not
        /// when they are queued.
        /// </summary>
        private void ShowMarkerValue(int markerIndex)
        {

            if (markerIndex == 1)
            {
                // The IsDisposed check avoids queuing updates on a panel that has already been
                // disposed.
                if (!this.IsDisposed)
                {
                    this.ultraLabel_marker1_label.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker1_label.Text = "M1"));
                    this.ultraLabel_marker1_label.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker1_label.Visible = true));

                    // X is shown with up to three decimals and Y with up to two. The X unit text
                    // comes from the String22 resource.
                    this.textBox_marker1_valueX.BeginInvoke(new MethodInvoker(() => this.textBox_marker1_valueX.Text = this.m_markersCoord[0].X.ToString("0.###")));
                    this.textBox_marker1_valueX.BeginInvoke(new MethodInvoker(() => this.textBox_marker1_valueX.Visible = true));

                    this.ultraLabel_marker1_unit_X.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker1_unit_X.Text = this._ResManager.GetString("String22", BLShared.CurrentUICulture)));
                    this.ultraLabel_marker1_unit_X.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker1_unit_X.Visible = true));

                    this.label_marker1_valueY.BeginInvoke(new MethodInvoker(() => this.label_marker1_valueY.Text = this.m_markersCoord[0].Y.ToString("0.##")));
                    this.label_marker1_valueY.BeginInvoke(new MethodInvoker(() => this.label_marker1_valueY.Visible = true));

                    // The Y unit is the String23 resource in ultrasonic mode and the literal "g"
                    // otherwise.
                    if (m_dynamicMeasurementNode.IsUltraSonic)
                    {
                        this.ultraLabel_marker1_unit_Y.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker1_unit_Y.Text = this._ResManager.GetString("String23", BLShared.CurrentUICulture)));
                    }
                    else
                    {
                        this.ultraLabel_marker1_unit_Y.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker1_unit_Y.Text = "g"));
                    }
                    this.ultraLabel_marker1_unit_Y.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker1_unit_Y.Visible = true));

                    this.btn_edit_marker1.BeginInvoke(new MethodInvoker(() => this.btn_edit_marker1.Visible = true));

                }
            }
            else if (markerIndex == 2)
            {

                if (!this.IsDisposed)
                {
                    // Showing marker 2 also makes ultraLabel_markerLine1 visible, which marker 1
                    // alone does not.
                    this.ultraLabel_markerLine1.BeginInvoke(new MethodInvoker(() => this.ultraLabel_markerLine1.Visible = true));
                    this.ultraLabel_marker2_label.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker2_label.Text = "M2"));
                    this.ultraLabel_marker2_label.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker2_label.Visible = true));

                    this.textBox_marker2_valueX.BeginInvoke(new MethodInvoker(() => this.textBox_marker2_valueX.Text = this.m_markersCoord[1].X.ToString("0.###")));
                    this.textBox_marker2_valueX.BeginInvoke(new MethodInvoker(() => this.textBox_marker2_valueX.Visible = true));

                    this.ultraLabel_marker2_unit_X.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker2_unit_X.Text = this._ResManager.GetString("String22", BLShared.CurrentUICulture)));
                    this.ultraLabel_marker2_unit_X.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker2_unit_X.Visible = true));

                    this.label_marker2_valueY.BeginInvoke(new MethodInvoker(() => this.label_marker2_valueY.Text = this.m_markersCoord[1].Y.ToString("0.##")));
                    this.label_marker2_valueY.BeginInvoke(new MethodInvoker(() => this.label_marker2_valueY.Visible = true));

                    if (m_dynamicMeasurementNode.IsUltraSonic)
                    {
                        this.ultraLabel_marker2_unit_Y.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker2_unit_Y.Text = this._ResManager.GetString("String23", BLShared.CurrentUICulture)));
                    }
                    else
                    {
                        this.ultraLabel_marker2_unit_Y.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker2_unit_Y.Text = "g"));
                    }
                    this.ultraLabel_marker2_unit_Y.BeginInvoke(new MethodInvoker(() => this.ultraLabel_marker2_unit_Y.Visible = true));

                    this.btn_edit_marker2.BeginInvoke(new MethodInvoker(() => this.btn_edit_marker2.Visible = true));
                }
            }
        }
    }

}
