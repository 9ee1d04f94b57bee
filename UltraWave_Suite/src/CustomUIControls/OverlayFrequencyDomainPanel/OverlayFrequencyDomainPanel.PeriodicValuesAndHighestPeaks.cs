/*
 * Fills the cursor-readout and highest-peak readout areas of the overlay frequency panel from
 * values the control already holds, then makes those readouts visible. The periodic-cursor method
 * reads the first six entries of m_periodicCursorsCoord and also derives a spacing and its
 * reciprocal from the first two. The highest-peak method reads the first ten entries of
 * m_highestPeaksInAllSamplesArray and marshals every write through Control.Invoke. Both methods
 * choose the Y unit the same way, from m_dynamicMeasurementNode.IsUltraSonic and then
 * m_SpecialFFTFunction. Both only read the shared arrays and fields, so those must be filled
 * before either method is called.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System.Security.Cryptography;
using UltraWave_Suite.Sensor;
using Wav2Flac;
using System;
using System.CodeDom;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Transactions;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using System.Numerics;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;

namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    public partial class OverlayFrequencyDomainPanel : System.Windows.Forms.UserControl
    { 
#region Multiple Spectra periodic Cursors
        /// <summary>
        /// Show periodic cursor values per select series
        /// </summary>
        private void ShowPeriodicValues()
        {
            
            // This method sets properties directly, without Invoke, so it has to run on the thread
            // that owns the controls. It reads indices 0 to 5 of m_periodicCursorsCoord, so the
            // collection needs at least six entries or an out-of-range index exception is thrown
            // partway through, leaving some rows updated and others not.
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

                // Only the X value of P1 goes into an editable text box with an edit button shown
                // beside it. Every other coordinate goes into a plain label. The "0.###" format
                // keeps at most three decimals and drops trailing zeros, so 12.34567 shows as
                // "12.346" and 5.0 shows as "5".
                textBox_periodicCursor1_valueX.Text = m_periodicCursorsCoord[0].X.ToString("0.###");
                textBox_periodicCursor1_valueX.Visible = true;
                btn_edit_periodic1.Visible = true;


            // The remaining coordinates follow in cursor order, Y of P1 first, then X and Y for P2
            // to P6, each using the same three-decimal format.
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
            // The X unit is fixed to Hz for all six rows, whatever kind of measurement is shown.
            ultraLabel_periodicCursor1_unit_X.Text = "Hz";
            ultraLabel_periodicCursor1_unit_X.Visible = true;
            ultraLabel_periodicCursor2_unit_X.Text = "Hz";
            ultraLabel_periodicCursor2_unit_X.Visible = true;
            ultraLabel_periodicCursor3_unit_X.Text = "Hz";
            ultraLabel_periodicCursor3_unit_X.Visible = true;
            ultraLabel_periodicCursor4_unit_X.Text = "Hz";
            ultraLabel_periodicCursor4_unit_X.Visible = true;
            ultraLabel_periodicCursor5_unit_X.Text = "Hz";
            ultraLabel_periodicCursor5_unit_X.Visible = true;
            ultraLabel_periodicCursor6_unit_X.Text = "Hz";
            ultraLabel_periodicCursor6_unit_X.Visible = true;
            // The order of the checks matters. An ultrasonic node always gets µV², even when
            // m_SpecialFFTFunction is set. Only non-ultrasonic nodes look at the special FFT
            // function.
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                ultraLabel_periodicCursor1_unit_Y.Text = "µV²";
                ultraLabel_periodicCursor2_unit_Y.Text = "µV²";
                ultraLabel_periodicCursor3_unit_Y.Text = "µV²";
                ultraLabel_periodicCursor4_unit_Y.Text = "µV²";
                ultraLabel_periodicCursor5_unit_Y.Text = "µV²";
                ultraLabel_periodicCursor6_unit_Y.Text = "µV²";
            }
            else if (m_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.None)
            {
                // With no special FFT function, the Y unit is whatever
                // SensorBusinessLogic.AccelerationMeasureUnit returns. It is called once per row,
                // so all six rows show the same text only if that call returns the same value each
                // time.
                ultraLabel_periodicCursor1_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_periodicCursor2_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_periodicCursor3_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_periodicCursor4_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_periodicCursor5_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
                ultraLabel_periodicCursor6_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit();
            }
            else
            {
                // Any special FFT function other than None switches all six rows to the unit from
                // SensorBusinessLogic.VelocityMeasureUnit.
                ultraLabel_periodicCursor1_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                ultraLabel_periodicCursor2_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                ultraLabel_periodicCursor3_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                ultraLabel_periodicCursor4_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                ultraLabel_periodicCursor5_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
                ultraLabel_periodicCursor6_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit();
            }
            // Visibility is set after the unit branches, so all three branches end with the six
            // unit labels shown.
            ultraLabel_periodicCursor1_unit_Y.Visible = true;
            ultraLabel_periodicCursor2_unit_Y.Visible = true;
            ultraLabel_periodicCursor3_unit_Y.Visible = true;
            ultraLabel_periodicCursor4_unit_Y.Visible = true;
            ultraLabel_periodicCursor5_unit_Y.Visible = true;
            ultraLabel_periodicCursor6_unit_Y.Visible = true;
            // Five line labels are made visible for the six cursor rows.
            ultraLabel_periodicCursorLine1.Visible = true;
            ultraLabel_periodicCursorLine2.Visible = true;
            ultraLabel_periodicCursorLine3.Visible = true;
            ultraLabel_periodicCursorLine4.Visible = true;
            ultraLabel_periodicCursorLine5.Visible = true;
            ultraLabel_periodicCursor_deltaF.Visible = true;
            // The spacing is the absolute X distance between P1 and P2 only, so the order of the
            // two cursors does not matter. For example, P1 at 100 Hz and P2 at 50 Hz give 50. Like
            // P1's X, this value goes into a text box with an edit button.
            textBox_periodicCursor_deltaF_value.Text = Math.Abs(m_periodicCursorsCoord[1].X - m_periodicCursorsCoord[0].X).ToString("0.###");
                textBox_periodicCursor_deltaF_value.Visible = true;
                btn_edit_periodicCursor_deltaF.Visible = true;


            ultraLabel_periodicCursor_deltaF_unit.Visible = true;
            ultraLabel_periodicCursor_deltaT.Visible = true;
            ultraLabel_periodicCursor_deltaT_value.Visible = true;
            // This reciprocal of the same P1 to P2 spacing is shown as the ΔT value. Spacings of
            // 50 and 0.5 give 0.02 and 2. If both cursors share one X, the division happens in
            // floating point, so it yields infinity instead of throwing.
            ultraLabel_periodicCursor_deltaT_value.Text = (1f / Math.Abs(m_periodicCursorsCoord[1].X - m_periodicCursorsCoord[0].X)).ToString("0.###");
            ultraLabel_periodicCursor_deltaT_unit.Visible = true;
        }
        #endregion     
#region Highest Peak Tab  

        /// <summary>
        /// Show the hightestpeaks per series
        /// </summary>
        private void ShowHighestPeakValues()
        {
            // Every child of ultraExpandableGroupBoxPanel4 is made visible before any text is
            // written. Each change goes through Invoke, so this method can be called from a thread
            // other than the one that owns the controls.
            foreach (Control control in this.ultraExpandableGroupBoxPanel4.Controls)
            {
                // Any exception in the Invoke call is caught and ignored. One control that cannot
                // be reached, for example because it has no window handle yet, does not stop the
                // rest of the panel from being made visible.
                try
                {
                    // A child that is already disposed is skipped, since calling Invoke on it
                    // would throw.
                    if (!control.IsDisposed)
                    {
                        // Control.Invoke waits until the delegate has run on the owning thread.
                        // The lambda's capture of the loop variable is therefore resolved before
                        // the next iteration starts.
                        control.Invoke((MethodInvoker)(() => control.Visible = true));
                    }
                }
                catch (Exception)
                {
                }
                
            }
            // Reads indices 0 to 9 of m_highestPeaksInAllSamplesArray, so the collection needs at
            // least ten entries. These calls sit outside the try block, so any exception here,
            // such as an out-of-range index or an Invoke failure, reaches the caller. Each value
            // is formatted inside the delegate, at the moment it runs.
            label_highPeak1_valueX.Invoke((MethodInvoker)(() => label_highPeak1_valueX.Text = m_highestPeaksInAllSamplesArray[0].X.ToString("0.###")));
            label_highPeak1_valueY.Invoke((MethodInvoker)(() => label_highPeak1_valueY.Text = m_highestPeaksInAllSamplesArray[0].Y.ToString("0.###")));
            label_highPeak2_valueX.Invoke((MethodInvoker)(() => label_highPeak2_valueX.Text = m_highestPeaksInAllSamplesArray[1].X.ToString("0.###")));
            label_highPeak2_valueY.Invoke((MethodInvoker)(() => label_highPeak2_valueY.Text = m_highestPeaksInAllSamplesArray[1].Y.ToString("0.###")));
            label_highPeak3_valueX.Invoke((MethodInvoker)(() => label_highPeak3_valueX.Text = m_highestPeaksInAllSamplesArray[2].X.ToString("0.###")));
            label_highPeak3_valueY.Invoke((MethodInvoker)(() => label_highPeak3_valueY.Text = m_highestPeaksInAllSamplesArray[2].Y.ToString("0.###")));
            label_highPeak4_valueX.Invoke((MethodInvoker)(() => label_highPeak4_valueX.Text = m_highestPeaksInAllSamplesArray[3].X.ToString("0.###")));
            label_highPeak4_valueY.Invoke((MethodInvoker)(() => label_highPeak4_valueY.Text = m_highestPeaksInAllSamplesArray[3].Y.ToString("0.###")));
            label_highPeak5_valueX.Invoke((MethodInvoker)(() => label_highPeak5_valueX.Text = m_highestPeaksInAllSamplesArray[4].X.ToString("0.###")));
            label_highPeak5_valueY.Invoke((MethodInvoker)(() => label_highPeak5_valueY.Text = m_highestPeaksInAllSamplesArray[4].Y.ToString("0.###")));
            label_highPeak6_valueX.Invoke((MethodInvoker)(() => label_highPeak6_valueX.Text = m_highestPeaksInAllSamplesArray[5].X.ToString("0.###")));
            label_highPeak6_valueY.Invoke((MethodInvoker)(() => label_highPeak6_valueY.Text = m_highestPeaksInAllSamplesArray[5].Y.ToString("0.###")));
            label_highPeak7_valueX.Invoke((MethodInvoker)(() => label_highPeak7_valueX.Text = m_highestPeaksInAllSamplesArray[6].X.ToString("0.###")));
            label_highPeak7_valueY.Invoke((MethodInvoker)(() => label_highPeak7_valueY.Text = m_highestPeaksInAllSamplesArray[6].Y.ToString("0.###")));
            label_highPeak8_valueX.Invoke((MethodInvoker)(() => label_highPeak8_valueX.Text = m_highestPeaksInAllSamplesArray[7].X.ToString("0.###")));
            label_highPeak8_valueY.Invoke((MethodInvoker)(() => label_highPeak8_valueY.Text = m_highestPeaksInAllSamplesArray[7].Y.ToString("0.###")));
            label_highPeak9_valueX.Invoke((MethodInvoker)(() => label_highPeak9_valueX.Text = m_highestPeaksInAllSamplesArray[8].X.ToString("0.###")));
            label_highPeak9_valueY.Invoke((MethodInvoker)(() => label_highPeak9_valueY.Text = m_highestPeaksInAllSamplesArray[8].Y.ToString("0.###")));
            label_highPeak10_valueX.Invoke((MethodInvoker)(() => label_highPeak10_valueX.Text = m_highestPeaksInAllSamplesArray[9].X.ToString("0.###")));
            label_highPeak10_valueY.Invoke((MethodInvoker)(() => label_highPeak10_valueY.Text = m_highestPeaksInAllSamplesArray[9].Y.ToString("0.###")));

            // As in the cursor rows, all ten X units are fixed to Hz.
            ultraLabel_highPeak1_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak1_unit_X.Text = "Hz"));
            ultraLabel_highPeak2_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak2_unit_X.Text = "Hz"));
            ultraLabel_highPeak3_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak3_unit_X.Text = "Hz"));
            ultraLabel_highPeak4_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak4_unit_X.Text = "Hz"));
            ultraLabel_highPeak5_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak5_unit_X.Text = "Hz"));
            ultraLabel_highPeak6_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak6_unit_X.Text = "Hz"));
            ultraLabel_highPeak7_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak7_unit_X.Text = "Hz"));
            ultraLabel_highPeak8_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak8_unit_X.Text = "Hz"));
            ultraLabel_highPeak9_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak9_unit_X.Text = "Hz"));
            ultraLabel_highPeak10_unit_X.Invoke((MethodInvoker)(() => ultraLabel_highPeak10_unit_X.Text = "Hz"));
            // The unit choice matches the one used for the periodic cursors: ultrasonic first,
            // then m_SpecialFFTFunction, with every one of the ten Y unit labels set on each path.
            if (m_dynamicMeasurementNode.IsUltraSonic)
            {
                ultraLabel_highPeak1_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak1_unit_Y.Text = "µV²"));
                ultraLabel_highPeak2_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak2_unit_Y.Text = "µV²"));
                ultraLabel_highPeak3_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak3_unit_Y.Text = "µV²"));
                ultraLabel_highPeak4_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak4_unit_Y.Text = "µV²"));
                ultraLabel_highPeak5_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak5_unit_Y.Text = "µV²"));
                ultraLabel_highPeak6_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak6_unit_Y.Text = "µV²"));
                ultraLabel_highPeak7_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak7_unit_Y.Text = "µV²"));
                ultraLabel_highPeak8_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak8_unit_Y.Text = "µV²"));
                ultraLabel_highPeak9_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak9_unit_Y.Text = "µV²"));
                ultraLabel_highPeak10_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak10_unit_Y.Text = "µV²"));
            }
            else if (m_SpecialFFTFunction == FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.None)
            {
                // The acceleration unit is fetched inside each delegate, so
                // SensorBusinessLogic.AccelerationMeasureUnit runs on the control's thread, once
                // per row.
                ultraLabel_highPeak1_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak1_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak2_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak2_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak3_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak3_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak4_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak4_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak5_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak5_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak6_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak6_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak7_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak7_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak8_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak8_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak9_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak9_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
                ultraLabel_highPeak10_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak10_unit_Y.Text = SensorBusinessLogic.AccelerationMeasureUnit()));
            }
            else
            {
                // Any special FFT function other than None gives all ten rows the velocity unit,
                // and SensorBusinessLogic.VelocityMeasureUnit is likewise called inside each
                // delegate. Unlike the cursor method, this method makes nothing visible after the
                // branches, because the loop at the top has already shown every child of the group
                // box panel.
                ultraLabel_highPeak1_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak1_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak2_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak2_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak3_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak3_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak4_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak4_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak5_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak5_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak6_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak6_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak7_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak7_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak8_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak8_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak9_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak9_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
                ultraLabel_highPeak10_unit_Y.Invoke((MethodInvoker)(() => ultraLabel_highPeak10_unit_Y.Text = SensorBusinessLogic.VelocityMeasureUnit()));
            }
        }
        #endregion
    }
}
