/*
 * Handles the overlay frequency panel's toolbar buttons, chart context menu and numeric key
 * filtering, and places cursors and annotations on the pesgo1 chart. Positions are snapped to
 * samples the same way throughout: an X value divided by pointsec gives a sample index, the X
 * entries at that index and the next are read with Api.PEvgetcellW, and the closer one wins. The
 * "add" toolbar buttons only set flags such as m_addingMarker and fill m_markerTxt for other code
 * of the class to act on. Each KeyDown handler stores m_keyPressed, which the matching KeyPress
 * handler reads; WinForms raises KeyDown before KeyPress. Drawing methods end with
 * ReinitializeResetImage followed by Refresh so that changed settings appear.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Exceptions;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using UltraWave_Suite.Node;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using Infragistics.Win.Misc;
using UltraWave_Suite.Login;


namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    public partial class OverlayFrequencyDomainPanel : UserControl
    {
        /// <summary>
        /// Property selectors passed to Api.PEvgetcellW. PropertyXData reads a sample's X value and
        /// PropertyYData reads the Y value at the same index.
        /// </summary>
        private const int PropertyXData = 2135;
        private const int PropertyYData = 2140;

        /// <summary>
        /// Applies text typed for a periodic cursor. Unparsable text returns the first periodic
        /// cursor's current X so the caller can put it back in the box. For names containing "P1",
        /// the value is snapped to the nearest sample, the annotation is moved, the other periodic
        /// cursors follow, and every coordinate label is rewritten. Any other name gets no
        /// snapping; the parsed value comes back reformatted and the chart still redraws.
        /// </summary>
        private string SetPeriodicCursor1PositionX(string cursorName, string positionString)
        {
            float pvalue1 = 0, pvalue2 = 0;
            int index;

            double posX;
            if (!double.TryParse(positionString, out posX))
            {
                // double.TryParse uses the current culture, so the decimal separator it accepts
                // follows that culture. The returned text is rounded to at most three decimals.
                return pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex].ToString("0.###");
            }

            if (cursorName.Contains("P1"))
            {
                // The cast truncates toward zero. For example, with pointsec 0.5 and posX 10.3 the
                // index is 20, so X entries 20 and 21 are compared.
                index = (int)(posX / pointsec);
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PropertyXData, index, ref pvalue1);
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PropertyXData, index + 1, ref pvalue2);

                // This compares the distance to each neighbour, and a tie goes to the upper
                // sample. With neighbours 10.0 and 10.5 and posX 10.3, the distances are 0.3 and
                // 0.2, so the cursor lands on 10.5.
                if(posX-pvalue1 < pvalue2-posX)
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = pvalue1;
                    posX = pvalue1;

                    // The annotation's X is set before MovePeriodicCursors runs, so the other
                    // cursors are placed from the snapped position.
                    MovePeriodicCursors();
                }
                else
                {
                    pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] = pvalue2;
                    posX = pvalue2;

                    MovePeriodicCursors();
                }


                
                // These labels are read from m_periodicCursorsCoord after MovePeriodicCursors, so
                // they show the coordinates as they stand after the move, not as typed.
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

                // The stored value is parsed back from the formatted text, so it carries the same
                // three-decimal rounding the user sees. Formatting and parsing both use the
                // current culture.
                m_cursorTextBoxValue = Convert.ToDouble(textBox_periodicCursor1_valueX.Text);
            }
            

            // The redraw also runs for cursor names without "P1", though nothing on the chart
            // changed in that case.
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();
            return posX.ToString("0.###");
        }

        /// <summary>
        /// Returns the Y value at the truncated sample index, with no nearest-neighbour check. For
        /// example, with pointsec 0.5 and XValue 10.4 the index is 20, so an X between two samples
        /// always takes the lower sample's Y.
        /// </summary>
        private float GetYValue(double XValue)
        {
            float pvalue = 0;
            int index = (int)(XValue / pointsec);


            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PropertyYData, (int)index, ref pvalue);
            return pvalue;
        }


        /// <summary>
        /// Drawing of vertical annotation
        /// </summary>
        private void DrawVertLine(string label, float posX, int annotationIndex)
        {
            // The font, InFront, TextSize, Show and TopMargin settings apply to all annotations
            // and are reset on every call. Only the XAxis, colour, font and text entries are per
            // annotationIndex, so the same index overwrites an earlier line.
            pesgo1.PeFont.Label.Bold = false;


            pesgo1.PeAnnotation.InFront = true;
            pesgo1.PeAnnotation.Line.TextSize = 110;
            pesgo1.PeAnnotation.Show = true;
            pesgo1.PeAnnotation.Line.TopMargin = " XX";


            pesgo1.PeAnnotation.Line.XAxis[annotationIndex] = posX;
            pesgo1.PeAnnotation.Line.XAxisType[annotationIndex] = LineAnnotationType.ThinSolid;
            pesgo1.PeAnnotation.Line.XAxisColor[annotationIndex] = Color.FromArgb(198, 0, 0);
            pesgo1.PeAnnotation.Graph.Font[annotationIndex] = "Verdana";
            // Spaces in the label become line breaks, so a label of several words is stacked one
            // word per line.
            pesgo1.PeAnnotation.Line.XAxisText[annotationIndex] = "|H" + label.Replace(" ", "\n");


            pesgo1.PeAnnotation.Graph.Show = true;

            
            pesgo1.PeFunction.ReinitializeResetImage();

            pesgo1.Refresh();
        }


        /// <summary>
        /// Does the same as tsbtn_TimeDomainFromFreqDomain_Click; both hand control to
        /// m_lifeTileViewForm.
        /// </summary>
        private void btn_TimeDomainFromFreqDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromFrequencyDomainToTimeDomain();
        }

        private void btnBackToLiveTileView_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.BackToLiveTileView();
        }

        /// <summary>
        /// Focusing the box and selecting its whole content lets the next typed value replace the
        /// old one. The KeyPress filter for that box still applies to what is typed.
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
        /// Does the same focus-and-select as the marker buttons, for the delta cursor's X box.
        /// </summary>
        private void btn_edit_delta1_Click(object sender, EventArgs e)
        {
            textBox_delta1_valueX.Focus();
            textBox_delta1_valueX.SelectAll();
        }


        /// <summary>
        /// Focuses and selects the delta cursor's frequency-difference box for editing.
        /// </summary>
        private void btn_edit_deltaCursor_deltaFreq_Click(object sender, EventArgs e)
        {
            textBox_deltaCursor_deltaF_value.Focus();
            textBox_deltaCursor_deltaF_value.SelectAll();
        }



        /// <summary>
        /// Focuses and selects the first periodic cursor's X box; its entry is filtered by
        /// textBox_periodicCursor1_valueX_KeyPress.
        /// </summary>
        private void btn_edit_periodic1_Click(object sender, EventArgs e)
        {
            textBox_periodicCursor1_valueX.Focus();
            textBox_periodicCursor1_valueX.SelectAll();
        }



        /// <summary>
        /// Focuses and selects the periodic cursor frequency-difference box; its filter also lets
        /// Return and Escape through.
        /// </summary>
        private void btn_edit_periodicCursor_deltaF_Click(object sender, EventArgs e)
        {
            textBox_periodicCursor_deltaF_value.Focus();
            textBox_periodicCursor_deltaF_value.SelectAll();
        }




        /// <summary>
        /// Adds two custom menu entries at the bottom: entry 0 gets the text "|", and entry 1 gets
        /// the localized "String11" resource text. Entry 1 starts unchecked, which matches the
        /// cursor-off state toggled by pesgo1_PeCustomMenu.
        /// </summary>
        private void AddCustomMenu()
        {
            pesgo1.PeUserInterface.Menu.CustomMenuText[0] = "|";
            pesgo1.PeUserInterface.Menu.CustomMenuText[1] = _ResManager.GetString("String11", BLShared.CurrentUICulture);
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[0] = CustomMenuLocation.Bottom;
            pesgo1.PeUserInterface.Menu.CustomMenuLocation[1] = CustomMenuLocation.Bottom;

            pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0] = CustomMenuState.Unchecked;
        }

        /// <summary>
        /// Only entry 1 reacts. Its check state is flipped: checked turns on the DataCross cursor,
        /// and unchecked turns the cursor off. The new state is written back at the end so the next
        /// click flips it again.
        /// </summary>
        private void pesgo1_PeCustomMenu(object sender, Gigasoft.ProEssentials.EventArg.CustomMenuEventArgs e)
        {
            CustomMenuState mValue = CustomMenuState.Unchecked;

            if (e.MenuIndex == (int)1)
            {
                mValue = pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0];

                // Cursor On/Off
                if (mValue == CustomMenuState.Checked)
                {
                    mValue = CustomMenuState.Unchecked;
                    pesgo1.PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
                else
                {
                    mValue = CustomMenuState.Checked;
                    pesgo1.PeUserInterface.Cursor.Mode = CursorMode.DataCross;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }

                pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0] = mValue;
            }
        }

        private void Overlay()
        {

        }

        /// <summary>
        /// Both velocity buttons go through LoadFrequencyDomainVibVelocity, which does nothing if
        /// velocity is already shown.
        /// </summary>
        private void btn_VelocityFFT_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibVelocity();
        }


        /// <summary>
        /// Loads the plain spectrum, with SpecialFFTFunction None, through
        /// LoadFrequencyDomainVibAcceleration.
        /// </summary>
        private void btn_AccFFT_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibAcceleration();
        }

        

        /// <summary>
        /// Reloads the spectrum as vibration velocity, but only when the current function is not
        /// already VibrationVelocity, so repeated clicks cause no reload. First it hides every
        /// child of ultraExpandableGroupBoxPanel4. It then calls LoadFrequencyDomain with the same
        /// fs, node, measurement id, sample count and wave file id, changing only the special
        /// function.
        /// </summary>
        public void LoadFrequencyDomainVibVelocity()
        {
            if (m_SpecialFFTFunction != FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.VibrationVelocity)
            {
                foreach (Control control in ultraExpandableGroupBoxPanel4.Controls)
                {
                    try
                    {
                        if (!control.IsDisposed)
                        {
                            // Invoke runs the hide on the control's own thread. Disposed controls
                            // are skipped, and an exception from one control is caught, so the
                            // loop still goes on to the rest.
                            control.Invoke((MethodInvoker)delegate
                            {
                                control.Visible = false;
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                LoadFrequencyDomain(fs, m_dynamicMeasurementNode, m_measurementId,m_numberOfSamples,FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.VibrationVelocity,m_wavefileId);
            }
        }


        /// <summary>
        /// Same steps as the velocity variant, but the target function is None. The reload is
        /// skipped when None is already active.
        /// </summary>
        public void LoadFrequencyDomainVibAcceleration()
        {

            if (m_SpecialFFTFunction != FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.None)
            {
                foreach (Control control in ultraExpandableGroupBoxPanel4.Controls)
                {
                    try
                    {
                        if (!control.IsDisposed)
                        {
                            control.Invoke((MethodInvoker)delegate
                            {
                                control.Visible = false;
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                }


                LoadFrequencyDomain(fs, m_dynamicMeasurementNode, m_measurementId, m_numberOfSamples, FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction.None, m_wavefileId);
            }

            
        }


        /// <summary>
        /// Any running chart-creation thread is stopped before this panel hands control to
        /// m_lifeTileViewForm.
        /// </summary>
        private void tsbtn_BackToLiveTileView_Click(object sender, EventArgs e)
        {
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                StopThread_CreateChart();
            }

            m_lifeTileViewForm.BackToFrequencyDomainFullView();

        }

        private void tsbtn_TimeDomainFromFreqDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromFrequencyDomainToTimeDomain();

        }


        /// <summary>
        /// This toolbar button shares LoadFrequencyDomainVibAcceleration with btn_AccFFT_Click.
        /// </summary>
        private void tsbtn_FreqDomainAcceleration_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibAcceleration();
        }

        /// <summary>
        /// Writes the bytes of fs to a .wav file chosen by the user. It returns without doing
        /// anything if the current user lacks Write rights, if fs is null, or if the dialog is
        /// cancelled or returns no name. FileMode.Create replaces any existing file of that name.
        /// </summary>
        private void tsbtn_ExportWav_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                {
                    return;
                }

                if (fs == null)
                {
                    return;
                }


                if (fs != null)
                {
                    saveFileDialog1.Filter = "Wave Files (*.wav)|*.wav";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                    {
                        string fileName = saveFileDialog1.FileName.ToString();

                        // fs is rewound first, so the whole content is copied whatever position
                        // earlier reads left it at. The int casts limit the copy to a length that
                        // fits in an int.
                        fs.Position = 0;

                        byte[] b = new byte[(int)fs.Length];
                        fs.Read(b, 0, (int)fs.Length);
                        FileStream sw = new FileStream(fileName, FileMode.Create, FileAccess.Write);

                        sw.Write(b, 0, (int)fs.Length);
                        sw.Close();

                    }
                }
            }
            catch (Exception ex)
            {
                // Any error is rethrown as GARRALIAException carrying the original message and
                // this method's location.
                throw new GARRALIAException(ex.Message, "OverlayFrequencyDomainPanel", "tstbn_ExportWav_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Shares LoadFrequencyDomainVibVelocity with btn_VelocityFFT_Click.
        /// </summary>
        private void tsbtn_FreqDomainVelocity_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibVelocity();
        }



        /// <summary>
        /// Shows the comment dialog modally. Only if a comment was entered does it prepare marker
        /// text and set m_addingMarker; other code of the class places the marker. The marker
        /// number is m_markerCounter + 1 and the counter itself is not changed here. For example, a
        /// counter of 2 gives "M3" followed by a line break and then the comment.
        /// </summary>
        private void tsbtn_AddMarker_Click(object sender, EventArgs e)
        {
            UltraWave_Suite.FFT.frmMarkerComments markerCommentsForm = new UltraWave_Suite.FFT.frmMarkerComments();
            
            markerCommentsForm.ShowDialog();

            if (markerCommentsForm.CommentAdded)
            {
                this.m_markerTxt = "M" + (this.m_markerCounter + 1).ToString() + "\n";
                this.m_markerTxt = this.m_markerTxt + markerCommentsForm.Comment;
                this.m_addingMarker = true;

            }

            markerCommentsForm.Dispose();

        }

        /// <summary>
        /// A second delta cursor is refused while one is shown. Otherwise only the flag is set, and
        /// placing the cursor is left to other code of the class.
        /// </summary>
        private void tsbtn_AddDeltaCursor_Click(object sender, EventArgs e)
        {
            if (m_deltaCursorShowed == false)
            {
                this.m_addingDeltaCursor = true;

            }

        }



        /// <summary>
        /// Same rule as for the delta cursor: the flag is set only while no periodic cursor is
        /// shown.
        /// </summary>
        private void tsbtn_AddPeriodicCursor_Click(object sender, EventArgs e)
        {
            if (m_periodicCursorShowed == false)
            {
                this.m_addingPeriodicCursor = true;
            }
        }

        /// <summary>
        /// Unlike a marker, a point comment uses the dialog text as it is, with no "M" number. It
        /// sets m_addingAnnotation instead of m_addingMarker.
        /// </summary>
        private void tsbtn_AddPointComment_Click(object sender, EventArgs e)
        {
            UltraWave_Suite.FFT.frmMarkerComments markerCommentsForm = new UltraWave_Suite.FFT.frmMarkerComments();
            
            markerCommentsForm.ShowDialog();

            if (markerCommentsForm.CommentAdded)
            {
                this.m_markerTxt = markerCommentsForm.Comment;
                this.m_addingAnnotation = true;
            }

        }



        /// <summary>
        /// On collapse, the panel's height is saved before it shrinks to the group box's height. On
        /// expand, that saved height is restored, so the save must come first.
        /// </summary>
        private void ultraExpandableGroupBox_highestPeaks_ExpandedStateChanged(object sender, EventArgs e)
        {
            if (!ultraExpandableGroupBox_highestPeaks.Expanded)
            {
                m_panelHighestPeaksHeigth = panel_highestPeaks.Height;
                panel_highestPeaks.Height = ultraExpandableGroupBox_highestPeaks.Height;
            }
            else
            {
                panel_highestPeaks.Height = m_panelHighestPeaksHeigth;
            }
        }



        /// <summary>
        /// KeyPress sees only the character, and Enter and Ctrl+M both give the same control
        /// character. The key code saved here lets the KeyPress filter tell which physical key
        /// produced a control character.
        /// </summary>
        private void textBox_periodicCursor_deltaF_value_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_periodicCursor1_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_deltaCursor_deltaF_value_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_delta1_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_marker3_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_marker2_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        private void textBox_marker1_valueX_KeyDown(object sender, KeyEventArgs e)
        {
            m_keyPressed = e.KeyCode;
        }

        /// <summary>
        /// Filter for the periodic frequency-difference box. A control character passes only when
        /// the last key down was Back, Return or Escape. Digits pass. A '.' or ',' passes only if
        /// the text has neither yet, so "1.5" followed by ',' is blocked. Every other character is
        /// blocked.
        /// </summary>
        private void textBox_periodicCursor_deltaF_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) //Allow backspace and delete
            {
                if (m_keyPressed != Keys.Back
                    && m_keyPressed != Keys.Return
                    && m_keyPressed != Keys.Escape)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')// comma or dot decimal separator
            {
                if ((sender as TextBox).Text.Contains('.') || (sender as TextBox).Text.Contains(','))  // only one decimal separator allowed
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the frequency-difference boxes, except that the only control key allowed
        /// is Back. Return and Escape characters are marked handled here.
        /// </summary>
        private void textBox_periodicCursor1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) //Allow backspace and delete
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')// comma or dot decimal separator
            {
                if ((sender as TextBox).Text.Contains('.') || (sender as TextBox).Text.Contains(','))  // only one decimal separator allowed
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same rules as the periodic frequency-difference filter, including passing Return and
        /// Escape, for the delta cursor's frequency-difference box.
        /// </summary>
        private void textBox_deltaCursor_deltaF_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) //Allow backspace and delete
            {
                if (m_keyPressed != Keys.Back 
                    && m_keyPressed != Keys.Return
                    && m_keyPressed != Keys.Escape)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')// comma or dot decimal separator
            {
                if ((sender as TextBox).Text.Contains('.') || (sender as TextBox).Text.Contains(','))  // only one decimal separator allowed
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digit-and-one-separator filter allowing only Back among control keys, as for the
        /// periodic cursor X box.
        /// </summary>
        private void textBox_delta1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) //Allow backspace and delete
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')// comma or dot decimal separator
            {
                if ((sender as TextBox).Text.Contains('.') || (sender as TextBox).Text.Contains(','))  // only one decimal separator allowed
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as for marker 1 and marker 2: digits, one '.' or ',', and Back.
        /// </summary>
        private void textBox_marker3_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) //Allow backspace and delete
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')// comma or dot decimal separator
            {
                if ((sender as TextBox).Text.Contains('.') || (sender as TextBox).Text.Contains(','))  // only one decimal separator allowed
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the other marker boxes.
        /// </summary>
        private void textBox_marker2_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) //Allow backspace and delete
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')// comma or dot decimal separator
            {
                if ((sender as TextBox).Text.Contains('.') || (sender as TextBox).Text.Contains(','))  // only one decimal separator allowed
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the other marker boxes. The separator check looks at the whole current
        /// text, and treats '.' and ',' as the same separator.
        /// </summary>
        private void textBox_marker1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) //Allow backspace and delete
            {
                if (m_keyPressed != Keys.Back)
                {
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')// comma or dot decimal separator
            {
                if ((sender as TextBox).Text.Contains('.') || (sender as TextBox).Text.Contains(','))  // only one decimal separator allowed
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Places a movable graph annotation at a pixel position. The position is converted to
        /// graph coordinates with ConvPixelToGraph, where x and y go in through mp and hf. It is
        /// then clamped to the manual axis range, so a click past the plot edge puts the annotation
        /// on the nearest boundary.
        /// </summary>
        private void DrawAnnotation(string label, int posX, int posY, int annotationIndex)
        {

            int h;
            int hp;
            int mp;
            double gx = 0;
            double gy = 0;

            int x = posX;
            h = posY;
            hp = 0;
            mp = x;
            int hf = h;
            pesgo1.PeFunction.ConvPixelToGraph(ref hp, ref mp, ref hf, ref gx, ref gy, false, false, false);

            if (gx <= pesgo1.PeGrid.Configure.ManualMinX)
                gx = pesgo1.PeGrid.Configure.ManualMinX;
            else if (gx >= pesgo1.PeGrid.Configure.ManualMaxX)
                gx = pesgo1.PeGrid.Configure.ManualMaxX;
            if (gy <= pesgo1.PeGrid.Configure.ManualMinY)
                gy = pesgo1.PeGrid.Configure.ManualMinY;
            else if (gy >= pesgo1.PeGrid.Configure.ManualMaxY)
                gy = pesgo1.PeGrid.Configure.ManualMaxY;

            // Moveable is a chart-wide setting. DrawHighPeakAnnotation sets it to false, so
            // whichever of the two methods ran last decides whether annotations can be dragged.
            pesgo1.PeAnnotation.Graph.Moveable = true;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Small;
            pesgo1.PeFont.GraphAnnotationTextSize = 115;
            pesgo1.PeAnnotation.Graph.X[annotationIndex] = gx;
            pesgo1.PeAnnotation.Graph.Y[annotationIndex] = gy;

            pesgo1.PeAnnotation.Graph.Type[annotationIndex] = 18;
            pesgo1.PeAnnotation.Graph.Color[annotationIndex] = Color.Red;
            pesgo1.PeAnnotation.Graph.Text[annotationIndex] = label;
            pesgo1.PeAnnotation.Graph.Bold[annotationIndex] = false;

            pesgo1.PeAnnotation.Graph.Show = true;

            pesgo1.PeFunction.ReinitializeResetImage();

            pesgo1.Refresh();

            
        }



        /// <summary>
        /// Places an annotation at given graph coordinates, with no pixel conversion or clamping.
        /// The annotation style matches DrawAnnotation but cannot be dragged.
        /// </summary>
        private void DrawHighPeakAnnotation(string label, double posX, double posY, int annotationIndex)
        {
            pesgo1.PeAnnotation.Graph.Moveable = false;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Small;
            pesgo1.PeFont.GraphAnnotationTextSize = 115;
            pesgo1.PeAnnotation.Graph.X[annotationIndex] = posX;
            pesgo1.PeAnnotation.Graph.Y[annotationIndex] = posY;

            pesgo1.PeAnnotation.Graph.Type[annotationIndex] = 18;
            pesgo1.PeAnnotation.Graph.Color[annotationIndex] = Color.Red;
            pesgo1.PeAnnotation.Graph.Text[annotationIndex] = label;
            pesgo1.PeAnnotation.Graph.Bold[annotationIndex] = false;

            pesgo1.PeAnnotation.Graph.Show = true;

            pesgo1.PeFunction.ReinitializeResetImage();


            // Only the Refresh is passed to pesgo1's thread with Invoke, and it is skipped once
            // pesgo1 is disposed. An exception here is caught and not passed on.
            try
            {
                if (!pesgo1.IsDisposed)
                {
                    pesgo1.Invoke((MethodInvoker)delegate
                    {
                        pesgo1.Refresh();
                    });
                }
            }
            catch (Exception)
            {
            }
        
        }


        /// <summary>
        /// Converts a pixel position to graph coordinates and clamps them to the manual axis range.
        /// It then returns the sample whose X is nearer, taking index or index + 1 and reading that
        /// sample's Y. pointNb is set to the chosen index. gy is clamped but plays no part in the
        /// choice. For example, with pointsec 2, gx 7.2, and X entries 6 and 8 at indexes 3 and 4,
        /// the distances are 1.2 and 0.8, so the result is X 8 with pointNb 4.
        /// </summary>
        private PointF GetNearestPoint(int posX, int posY, ref int pointNb)
        {
            int h;
            int hp;
            int mp;
            double gx = 0;
            double gy = 0;

            float pvalue1 = 0, pvalue2 = 0;
            float yValue = 0;
            PointF point = new PointF();

            int x = posX;
            h = posY;
            hp = 0;
            mp = x;
            int hf = h;
            pesgo1.PeFunction.ConvPixelToGraph(ref hp, ref mp, ref hf, ref gx, ref gy, false, false, false);

            if (gx <= pesgo1.PeGrid.Configure.ManualMinX)
                gx = pesgo1.PeGrid.Configure.ManualMinX;
            else if (gx >= pesgo1.PeGrid.Configure.ManualMaxX)
                gx = pesgo1.PeGrid.Configure.ManualMaxX;
            if (gy <= pesgo1.PeGrid.Configure.ManualMinY)
                gy = pesgo1.PeGrid.Configure.ManualMinY;
            else if (gy >= pesgo1.PeGrid.Configure.ManualMaxY)
                gy = pesgo1.PeGrid.Configure.ManualMaxY;

            int index = (int)(gx / pointsec);
            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PropertyXData, index, ref pvalue1);
            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PropertyXData, index + 1, ref pvalue2);
            
            // Ties go to index + 1, the same rule SetPeriodicCursor1PositionX uses.
            if (gx - pvalue1 < pvalue2 - gx)
            {
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PropertyYData, index, ref yValue);
                point.X = pvalue1;
                point.Y = yValue;
                pointNb = index;
                return point;
            }
            else
            {
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, PropertyYData, index + 1, ref yValue);
                point.X = pvalue2;
                point.Y = yValue;
                pointNb = index + 1;
                return point;
            }
        }

        
    }
}
