/*
 * Shows the frequency-domain chart panel's results and handles its edit controls. It pushes the
 * ten highest peaks from m_highestPeaksInAllSamplesArray, with their units, into labels by queuing
 * BeginInvoke calls. It snaps the first periodic cursor to the nearer of two chart samples and
 * reads a Y sample from an X position. Both use the same estimate of the sample index, X divided
 * by pointsec. It also draws vertical line annotations on pesgo1 and sends the navigation buttons
 * to m_lifeTileViewForm. The edit buttons move focus to their text boxes, and one method builds
 * the chart's custom menu entries.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using System.Data.SQLite;
using Gigasoft.ProEssentials;
using GARRALIA.SharedClasses;
using System.Resources;
using UltraWave_Suite.Sensor;
using static Gigasoft.ProEssentials.Api;
using Gigasoft.ProEssentials.Enums;
using Infragistics.Win.UltraWinTree;
using Npgsql;
namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel : UserControl
    {


        /// <summary>
        /// Makes the peak group box visible, then fills ten X/Y value labels and their unit labels.
        /// The peaks array must hold at least ten entries, indices 0 to 9 for peaks 1 to 10. Every
        /// update is queued with BeginInvoke, so the method returns before any text changes. Each
        /// delegate reads the array and the unit fields when it runs, not when it is queued.
        /// </summary>
        private void ShowHighestPeakValues()
        {
            // Each child control is shown through its own BeginInvoke, which is queued on that
            // control's thread. An exception from one control is caught and ignored, so the loop
            // still reaches the rest.
            foreach (Control ctrl in ultraExpandableGroupBoxPanel4.Controls)
            {
                {
                    try
                    {
                        // A control that is already disposed is skipped rather than invoked. Any
                        // other BeginInvoke failure, such as a missing window handle, falls into
                        // the empty catch.
                        if (!ctrl.IsDisposed)
                        {
                            ctrl.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ctrl.Visible = true;
                        });
                        }
                    }
                    catch (Exception e)
                    {
                    }
                };
            }
            // Only the panel's own disposal is checked here. The label updates below have no
            // per-label check and no try/catch, unlike the loop above.
            if (!this.IsDisposed)
            {
                // The "0.###" format keeps at most three decimals and drops trailing zeros. For
                // example, 12.3400 shows as "12.34" and 5.0 shows as "5".
                label_highPeak1_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak1_valueX.Text = m_highestPeaksInAllSamplesArray[0].X.ToString("0.###");
                    });
                label_highPeak1_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak1_valueY.Text = m_highestPeaksInAllSamplesArray[0].Y.ToString("0.###");
                    });
                label_highPeak2_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak2_valueX.Text = m_highestPeaksInAllSamplesArray[1].X.ToString("0.###");
                    });
                label_highPeak2_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak2_valueY.Text = m_highestPeaksInAllSamplesArray[1].Y.ToString("0.###");
                    });
                label_highPeak3_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak3_valueX.Text = m_highestPeaksInAllSamplesArray[2].X.ToString("0.###");
                    });
                label_highPeak3_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak3_valueY.Text = m_highestPeaksInAllSamplesArray[2].Y.ToString("0.###");
                    });
                label_highPeak4_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak4_valueX.Text = m_highestPeaksInAllSamplesArray[3].X.ToString("0.###");
                    });
                label_highPeak4_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak4_valueY.Text = m_highestPeaksInAllSamplesArray[3].Y.ToString("0.###");
                    });
                label_highPeak5_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak5_valueX.Text = m_highestPeaksInAllSamplesArray[4].X.ToString("0.###");
                    });
                label_highPeak5_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak5_valueY.Text = m_highestPeaksInAllSamplesArray[4].Y.ToString("0.###");
                    });
                label_highPeak6_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak6_valueX.Text = m_highestPeaksInAllSamplesArray[5].X.ToString("0.###");
                    });
                label_highPeak6_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak6_valueY.Text = m_highestPeaksInAllSamplesArray[5].Y.ToString("0.###");
                    });
                label_highPeak7_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak7_valueX.Text = m_highestPeaksInAllSamplesArray[6].X.ToString("0.###");
                    });
                label_highPeak7_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak7_valueY.Text = m_highestPeaksInAllSamplesArray[6].Y.ToString("0.###");
                    });
                label_highPeak8_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak8_valueX.Text = m_highestPeaksInAllSamplesArray[7].X.ToString("0.###");
                    });
                label_highPeak8_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak8_valueY.Text = m_highestPeaksInAllSamplesArray[7].Y.ToString("0.###");
                    });
                label_highPeak9_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak9_valueX.Text = m_highestPeaksInAllSamplesArray[8].X.ToString("0.###");
                    });
                label_highPeak9_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak9_valueY.Text = m_highestPeaksInAllSamplesArray[8].Y.ToString("0.###");
                    });
                label_highPeak10_valueX.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak10_valueX.Text = m_highestPeaksInAllSamplesArray[9].X.ToString("0.###");
                    });
                label_highPeak10_valueY.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        label_highPeak10_valueY.Text = m_highestPeaksInAllSamplesArray[9].Y.ToString("0.###");
                    });
                // All ten X unit labels show the same m_FrequencyUnitValue, read at the moment
                // each queued delegate runs.
                ultraLabel_highPeak1_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak1_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak2_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak2_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak3_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak3_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak4_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak4_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak5_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak5_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak6_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak6_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak7_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak7_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak8_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak8_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak9_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak9_unit_X.Text = m_FrequencyUnitValue;
                    });
                ultraLabel_highPeak10_unit_X.BeginInvoke(
                    (MethodInvoker)delegate ()
                    {
                        ultraLabel_highPeak10_unit_X.Text = m_FrequencyUnitValue;
                    });
                // The Y unit is chosen in this order. An ultrasonic measurement node wins first,
                // whatever m_SpecialFFTFunction holds. Next comes acceleration, and every other
                // case falls through to velocity.
                if (m_dynamicMeasurementNode.IsUltraSonic)
                {
                    // The ultrasonic unit text is the resource entry "String21", looked up in
                    // BLShared.CurrentUICulture. It is fetched again in each of the ten delegates.
                    ultraLabel_highPeak1_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak1_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak2_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak2_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak3_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak3_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak4_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak4_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak5_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak5_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak6_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak6_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak7_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak7_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak8_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak8_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak9_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak9_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                    ultraLabel_highPeak10_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak10_unit_Y.Text = _ResManager.GetString("String21", BLShared.CurrentUICulture);
                        });
                }
                else if (m_SpecialFFTFunction == SpecialFFTFunction.Acceleration)
                {
                    // SensorBusinessLogic.AccelerationMeasureUnit is called once per label, at the
                    // time each queued delegate runs.
                    ultraLabel_highPeak1_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak1_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak2_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak2_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak3_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak3_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak4_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak4_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak5_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak5_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak6_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak6_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak7_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak7_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak8_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak8_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak9_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak9_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                    ultraLabel_highPeak10_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak10_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                        });
                }
                else
                {
                    // This branch covers every case that is neither ultrasonic nor acceleration.
                    // All ten Y unit labels get SensorBusinessLogic.VelocityMeasureUnit.
                    ultraLabel_highPeak1_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak1_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak2_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak2_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak3_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak3_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak4_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak4_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak5_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak5_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak6_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak6_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak7_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak7_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak8_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak8_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak9_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak9_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                    ultraLabel_highPeak10_unit_Y.BeginInvoke(
                        (MethodInvoker)delegate ()
                        {
                            ultraLabel_highPeak10_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                        });
                }

            }
        }
        /// <summary>
        /// Parses the typed cursor position and returns the text the caller should show. If parsing
        /// fails, it returns the cursor's current annotation X and does nothing else: no snapping
        /// and no redraw. When cursorName contains "P1", the value snaps to the nearer of two
        /// adjacent X samples, the cursors are moved and all six periodic cursor rows are
        /// refreshed. Any other name returns the parsed value unchanged after a chart redraw.
        /// </summary>
        private string SetPeriodicCursor1PositionX(string cursorName, string positionString)
        {
            const int xDataProperty = 2135;
            float sample1Value = 0;
            float sample2Value = 0;
            double val;
            if (!double.TryParse(positionString, out val))
            {
                // This early return skips ReinitializeResetImage and Refresh at the end, so the
                // chart keeps its current state.
                return pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex].ToString("0.###");
            }
            if (cursorName.Contains("P1"))
            {
                int idx1;
                // The cast truncates toward zero. Example: with pointsec 0.5 and val 10.3, idx1 is
                // 20. The estimate hits the right pair of samples only when the X data equals
                // index times pointsec.
                idx1 = (int)((val) / (pointsec));
                // Reads the X values at idx1 and idx1 + 1 from the chart's data through the
                // property id xDataProperty. They are the two candidates that val may snap to.
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, xDataProperty, idx1, ref sample1Value);
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, xDataProperty, idx1 + 1, ref sample2Value);

                // The test is strictly less-than, so a tie goes to sample2. Example: samples 10.0
                // and 10.5 with val 10.3 give distances 0.3 and 0.2, so 10.5 is chosen.
                if ((val - sample1Value) < (sample2Value - val))
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = Convert.ToDouble(sample1Value);
                    val = sample1Value;
                    // The annotation line is moved before MovePeriodicCursors runs. The labels
                    // below are filled from m_periodicCursorsCoord after that call.
                    MovePeriodicCursors();
                }
                else
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = Convert.ToDouble(sample2Value);
                    val = sample2Value;
                    MovePeriodicCursors();
                }
                // Cursor 1's X goes into the editable text box. The X values of cursors 2 to 6 and
                // the Y values of all six go into read-only labels, using the same three-decimal
                // format.
                textBox_periodicCursor1_valueX.Text = m_periodicCursorsCoord[0].X.ToString("0.###");
                label_periodicCursor2_valueX.Text = m_periodicCursorsCoord[1].X.ToString("0.###");
                label_periodicCursor3_valueX.Text = m_periodicCursorsCoord[2].X.ToString("0.###");
                label_periodicCursor4_valueX.Text = m_periodicCursorsCoord[3].X.ToString("0.###");
                label_periodicCursor5_valueX.Text = m_periodicCursorsCoord[4].X.ToString("0.###");
                label_periodicCursor6_valueX.Text = m_periodicCursorsCoord[5].X.ToString("0.###");

                label_periodicCursor1_valueY.Text = m_periodicCursorsCoord[0].Y.ToString("0.###");
                label_periodicCursor2_valueY.Text = m_periodicCursorsCoord[1].Y.ToString("0.###");
                label_periodicCursor3_valueY.Text = m_periodicCursorsCoord[2].Y.ToString("0.###");
                label_periodicCursor4_valueY.Text = m_periodicCursorsCoord[3].Y.ToString("0.###");
                label_periodicCursor5_valueY.Text = m_periodicCursorsCoord[4].Y.ToString("0.###");
                label_periodicCursor6_valueY.Text = m_periodicCursorsCoord[5].Y.ToString("0.###");
                // The value is parsed back from the text box, so m_cursorTextBoxValue holds the
                // rounded three-decimal figure rather than the raw coordinate. Formatting and
                // parsing both use the current culture.
                m_cursorTextBoxValue = Convert.ToDouble(textBox_periodicCursor1_valueX.Text);
            }

            // Rebuilds the chart image and then repaints it, so the moved annotation and any
            // cursor changes become visible.
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();
            return val.ToString("0.###");
        }
        /// <summary>
        /// Returns the Y sample at index XValue / pointsec, truncated, read through the property id
        /// yDataProperty. No nearest-sample choice is made here. Example: with pointsec 0.25 and
        /// XValue 1.1, index 4 is read, the sample at or just below the requested X when samples
        /// are evenly spaced.
        /// </summary>
        private float GetYValue(double XValue)
        {
            const int yDataProperty = 2140;
            float numYValue = 0;
            int idx1 = (int)((XValue) / (pointsec));
            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, yDataProperty, idx1, ref numYValue);
            return numYValue;
        }
        /// <summary>
        /// Sets up and draws one red vertical line annotation at posX in slot annotationIndex. The
        /// global annotation settings are set again on every call. Each call also rebuilds and
        /// repaints the chart, so drawing several lines redraws once per line.
        /// </summary>
        private void DrawVertLine(string label, float posX, int annotationIndex)
        {
            // These settings apply to all annotations, not just this index: labels not bold,
            // annotations drawn in front, a fixed text size and annotations shown.
            pesgo1.PeFont.Label.Bold = false;

            pesgo1.PeAnnotation.InFront = true;
            pesgo1.PeAnnotation.Line.TextSize = 110;

            pesgo1.PeAnnotation.Show = true;

            pesgo1.PeAnnotation.Line.TopMargin = " XX";
            // An existing annotation at the same index is overwritten, so reusing an index moves
            // that line rather than adding a new one.
            pesgo1.PeAnnotation.Line.XAxis[annotationIndex] = (double)posX;

            pesgo1.PeAnnotation.Line.XAxisType[annotationIndex] = LineAnnotationType.ThinSolid;
            pesgo1.PeAnnotation.Line.XAxisColor[annotationIndex] = Color.FromArgb(198, 00, 00);

            pesgo1.PeAnnotation.Graph.Font[annotationIndex] = "Verdana";
            // Spaces in the label become line breaks, so each word sits on its own line. For
            // example, "Peak 1" is stored as "|H" followed by "Peak\n1".
            pesgo1.PeAnnotation.Line.XAxisText[annotationIndex] = "|H" + label.Replace(" ", "\n");
            pesgo1.PeAnnotation.Graph.Show = true;


            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();
        }
        /// <summary>
        /// Switching views is left entirely to the owning tile view form.
        /// </summary>
        private void btn_TimeDomainFromFreqDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromFrequencyDomainToTimeDomain();
        }

        /// <summary>
        /// Returning to the live tile view is handled by the owning form.
        /// </summary>
        private void btnBackToLiveTileView_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.BackToLiveTileView();
        }

        /// <summary>
        /// Each edit button only focuses its matching text box and selects all of its text, so
        /// whatever the user types replaces the current value.
        /// </summary>
        private void btn_edit_marker1_Click(object sender, EventArgs e)
        {
            textBox_marker1_valueX.Focus();
            textBox_marker1_valueX.SelectAll();
        }

        private void btn_edit_marker2_Click(object sender, EventArgs e)
        {
            textBox_marker2_valueX.Focus();
            textBox_marker2_valueX.SelectAll();
        }

        private void btn_edit_marker3_Click(object sender, EventArgs e)
        {
            textBox_marker3_valueX.Focus();
            textBox_marker3_valueX.SelectAll();
        }

        /// <summary>
        /// Same focus-and-select behaviour, aimed at the first delta cursor's X box.
        /// </summary>
        private void btn_edit_delta1_Click(object sender, EventArgs e)
        {
            textBox_delta1_valueX.Focus();
            textBox_delta1_valueX.SelectAll();
        }

        /// <summary>
        /// Targets the delta-frequency box of the delta cursor, not an X position box.
        /// </summary>
        private void btn_edit_deltaCursor_deltaFreq_Click(object sender, EventArgs e)
        {
            textBox_deltaCursor_deltaF_value.Focus();
            textBox_deltaCursor_deltaF_value.SelectAll();
        }

        /// <summary>
        /// This text box is also written by SetPeriodicCursor1PositionX after snapping, so the user
        /// edits the last snapped value.
        /// </summary>
        private void btn_edit_periodic1_Click(object sender, EventArgs e)
        {
            textBox_periodicCursor1_valueX.Focus();
            textBox_periodicCursor1_valueX.SelectAll();
        }

        /// <summary>
        /// Targets the periodic cursor delta-frequency box, separate from cursor 1's X box.
        /// </summary>
        private void btn_edit_periodicCursor_deltaF_Click(object sender, EventArgs e)
        {
            textBox_periodicCursor_deltaF_value.Focus();
            textBox_periodicCursor_deltaF_value.SelectAll();
        }

        // Adding the custom menu items
        private void AddCustomMenu()
        {
            // Five custom menu entries are defined. Entries 0 and 2 hold a literal "|". Entries 1,
            // 3 and 4 are localized resource strings in the current UI culture, so a missing
            // resource key gives that entry no resource text.
            pesgo1.PeUserInterface.Menu.CustomMenuText[0] = "|";
            pesgo1.PeUserInterface.Menu.CustomMenuText[1] = _ResManager.GetString("String11", BLShared.CurrentUICulture);
            pesgo1.PeUserInterface.Menu.CustomMenuText[2] = "|";
            pesgo1.PeUserInterface.Menu.CustomMenuText[3] = _ResManager.GetString("String12", BLShared.CurrentUICulture);
            pesgo1.PeUserInterface.Menu.CustomMenuText[4] = _ResManager.GetString("String13", BLShared.CurrentUICulture);

            // All five entries are placed at the bottom location, so they keep the index order
            // given above.
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[0] = CustomMenuLocation.Bottom;
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[1] = CustomMenuLocation.Bottom;
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[2] = CustomMenuLocation.Bottom;
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[3] = CustomMenuLocation.Bottom;
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[4] = CustomMenuLocation.Bottom;

            // Only entry 1 gets an explicit initial state, set to unchecked. The other entries
            // keep the chart's default state.
            pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0] = CustomMenuState.UnChecked;
        }
    }
}
