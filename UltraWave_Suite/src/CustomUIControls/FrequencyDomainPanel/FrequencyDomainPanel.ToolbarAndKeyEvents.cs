/*
 * Handles user interaction on the frequency-domain chart pesgo1: its custom menu, the toolbar
 * buttons, key filtering for the numeric cursor and marker text boxes, and helpers that place
 * annotations or find the nearest plotted point. The marker, cursor and comment buttons draw
 * nothing themselves. They only set shared flags such as m_addingMarker, m_addingDeltaCursor,
 * m_addingPeriodicCursor and m_addingAnnotation, together with m_markerTxt. Switching between
 * velocity and acceleration hides the controls in ultraExpandableGroupBoxPanel4 and reloads the
 * spectrum through LoadFrequencyDomain, using the stored stream, FFT data and ids. Each KeyDown
 * handler stores its key code in m_keyPressed, which the matching KeyPress handler must read,
 * because KeyPress only gives the character.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using Gigasoft.ProEssentials.EventArg;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.FFT;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Login;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    /// <summary>
    /// Winform User contol drawing the FFT result.
    /// It also contains the controls for managing Cursors, Gates and Marker
    /// </summary>
    public partial class FrequencyDomainPanel : UserControl
    {
        #region "Custom Menu"
        /// <summary>
        /// Dispatches on e.MenuIndex. Index 1 toggles the data cursor, index 3 overlays other
        /// measurements of the current node, and index 4 overlays the latest measurement of other
        /// locations. Any other index does nothing.
        /// </summary>
        private void pesgo1_PeCustomMenu(object sender, CustomMenuEventArgs e)
        {

            // Placeholder only. Every branch that uses menuValue overwrites it before storing it.
            CustomMenuState menuValue = 0;

            //Options
            if (e.MenuIndex == 1)
            {
                // The check state lives in the chart's own menu-state table at [1, 0], so the
                // chart, not a field, remembers whether the cursor is on.
                menuValue = pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0];
                // A checked item means the cursor is currently on, so this branch turns it off.
                // The else branch switches to the DataCross cursor.
                if (menuValue == CustomMenuState.Checked)
                {
                    menuValue = CustomMenuState.UnChecked;
                    pesgo1.PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
                    // The image is rebuilt and repainted after the mode change so the new cursor
                    // mode shows at once.
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
                else
                {
                    menuValue = CustomMenuState.Checked;
                    pesgo1.PeUserInterface.Cursor.Mode = CursorMode.DataCross;
                    pesgo1.PeFunction.ReinitializeResetImage();
                    pesgo1.Refresh();
                }
                // The flipped state is written back last. For example, Checked becomes UnChecked
                // with NoCursor, and the next click restores Checked with DataCross.
                pesgo1.PeUserInterface.Menu.CustomMenuState[1, 0] = menuValue;
            }
                //Overlay
            else if (e.MenuIndex == 3)
            {
                // The dialog gets the current node and measurement id, and after it closes it
                // exposes the chosen ids in SelectedMeasurementIdList.
                GraphOptions graph = new GraphOptions(m_dynamicMeasurementNode, m_measurementId);
                graph.ShowDialog();
                List<int> selected = graph.SelectedMeasurementIdList;
                // An empty selection creates no overlay panel.
                if (selected.Count > 0)
                {
                    List<WaveFile> wavefileList = new List<WaveFile>();
                    for (int i = 0; i < selected.Count; i++)
                    {
                        // A new business-logic object is built for each selected id, and each wave
                        // file is fetched by that measurement id in selection order.
                        MeasurementBusinessLogic m = new MeasurementBusinessLogic(m_dynamicMeasurementNode);
                        WaveFile temp = m.RetrieveMeasurementWaveFile(Convert.ToInt32(selected[i]));
                        wavefileList.Add(temp);
                    }

                    // The overlay panel is registered with the live tile form before its chart is
                    // built. It receives the current spectrum (MyXData, MyYData), sample rate, FFT
                    // function and m_maxY, so the overlay uses the same scaling as this panel.
                    OverlayFrequencyDomainPanel.OverlayFrequencyDomainPanel fftControl = new OverlayFrequencyDomainPanel.OverlayFrequencyDomainPanel(m_lifeTileViewForm);
                    m_lifeTileViewForm.AddOverlayFFTPanel(fftControl);
                    fftControl.CreateOverlayChart(MyXData, MyYData, wavefileList, samplerate, m_dynamicMeasurementNode, m_measurementId, m_SpecialFFTFunction, m_maxY);
                }
            }
                // Overlay with data of other locations
            else if (e.MenuIndex == 4)
            {
                // Unlike index 3, the chosen ids here are passed to a constructor that also takes
                // the current sensor group type, and only the last measurement of each is fetched.
                OverlayOtherLocation ov = new OverlayOtherLocation(m_dynamicMeasurementNode);
                ov.ShowDialog();
                List<int> selectedMeasurementList = ov.SelectedMeasurementIdList;
                if (selectedMeasurementList.Count > 0)
                {
                    List<WaveFile> wavefileList = new List<WaveFile>();
                    for (int i = 0; i < selectedMeasurementList.Count; i++)
                    {
                        MeasurementBusinessLogic m = new MeasurementBusinessLogic(selectedMeasurementList[i], m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType);
                        WaveFile temp = m.RetrieveLastMeasurementWaveFile();
                        wavefileList.Add(temp);
                    }

                    // Built the same way as the index 3 overlay, so both menu entries end in an
                    // identical chart call with different wave files.
                    OverlayFrequencyDomainPanel.OverlayFrequencyDomainPanel fftControl = new OverlayFrequencyDomainPanel.OverlayFrequencyDomainPanel(m_lifeTileViewForm);
                    m_lifeTileViewForm.AddOverlayFFTPanel(fftControl);
                    fftControl.CreateOverlayChart(MyXData, MyYData, wavefileList, samplerate, m_dynamicMeasurementNode, m_measurementId, m_SpecialFFTFunction, m_maxY);
                }
            }
        }

        private void Overlay()
        {
        }
        #endregion

        #region "Events"

        /// <summary>
        /// The toolbar and button handlers for velocity and acceleration share the two public
        /// loaders below, so the switching rules live in one place.
        /// </summary>
        private void btn_VelocityFFT_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibVelocity();
        }

        private void btn_AccFFT_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibAcceleration();
        }

        /// <summary>
        /// Does nothing if the velocity spectrum is already shown, which avoids a reload on a
        /// repeated click.
        /// </summary>
        public void LoadFrequencyDomainVibVelocity()
        {
            if (m_SpecialFFTFunction !=
                    SpecialFFTFunction.VibrationVelocity)
            {
                // Each control in the group box is hidden before the reload, and disposed controls
                // are skipped.
                foreach (Control c in ultraExpandableGroupBoxPanel4.Controls)
                {
                    if (!c.IsDisposed)
                    {
                        try
                        {
                            // BeginInvoke queues the hide on the control's UI thread and returns
                            // at once. When called from the UI thread, the controls actually
                            // disappear only after this method, including the reload below, has
                            // finished.
                            c.BeginInvoke(new MethodInvoker(() =>
                            {
                                // Hides only this one control. The lambda captures the loop
                                // variable c, and in a C# foreach each iteration gets its own
                                // variable.
                                c.Visible = false;
                            }));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // Recomputes the view from the stored stream fs, FFT data, node, ids and sample
                // count, this time with VibrationVelocity.
                LoadFrequencyDomain(fs, m_fftData
                    , m_dynamicMeasurementNode, m_measurementId, m_numberOfSamples,
                    SpecialFFTFunction.VibrationVelocity
                    , m_wavefileId);
            }
        }

        /// <summary>
        /// Acceleration corresponds to SpecialFFTFunction.None here, so the guard skips the reload
        /// when no special function is active.
        /// </summary>
        public void LoadFrequencyDomainVibAcceleration()
        {
            if (m_SpecialFFTFunction !=
                   SpecialFFTFunction.None)
            {
                foreach (Control c in ultraExpandableGroupBoxPanel4.Controls)
                {
                    if (!c.IsDisposed)
                    {
                        try
                        {
                            c.BeginInvoke(new MethodInvoker(() =>
                            {
                                c.Visible = false;
                            }));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Same reload as the velocity path, but with SpecialFFTFunction.None.
                LoadFrequencyDomain(fs, m_fftData
                    , m_dynamicMeasurementNode, m_measurementId, m_numberOfSamples,
                    SpecialFFTFunction.None
                    , m_wavefileId);
            }
        }
        /// <summary>
        /// return to live tile View
        /// </summary>
        private void tsbtn_BackToLiveTileView_Click(object sender, EventArgs e)
        {
            // Navigation is left to the owning live tile form. This panel only forwards the
            // request.
            m_lifeTileViewForm.BackToLiveTileView();
        }
        /// <summary>
        /// Sqitch to time domain View
        /// </summary>
        private void tsbtn_TimeDomainFromFreqDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromFrequencyDomainToTimeDomain();
        }


        private void tsbtn_FreqDomainAcceleration_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibAcceleration();
        }


        /// <summary>
        /// Writes the whole raw stream fs to a user-chosen .wav file. It needs write rights and a
        /// loaded stream, and without either it returns silently.
        /// </summary>
        private void tsbtn_ExportWav_Click(object sender, EventArgs e)
        {
            try
            {
                if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)) return;
                if (fs == null) return;
                if (fs != null)
                {
                    saveFileDialog1.Filter = "Wave Files (*.wav)|*.wav";
                    DialogResult result = saveFileDialog1.ShowDialog();

                    if (result == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                    {
                        string fileName = saveFileDialog1.FileName.ToString();

                        // The stream is rewound first because earlier reads may have left its
                        // position elsewhere. Without this the copy would start mid-stream.
                        fs.Position = 0;
                        byte[] data = new byte[fs.Length];
                        // The stream is read into memory in one call and written back out in full.
                        // The position of fs is left at its end afterwards.
                        fs.Read(data, 0, (int)fs.Length);

                        // FileMode.Create overwrites an existing file of the same name.
                        FileStream fs2 = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                        fs2.Write(data, 0, (int)fs.Length);
                        fs2.Close();
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure, including one from the dialog or the file write, reaches the caller
                // as an GARRALIAException carrying only the message text.
                throw new GARRALIAException(err.Message, "FrequencyDomainPanel", "tstbn_ExportWav_Click(object sender, EventArgs e)");
            }
        }



        private void tsbtn_FreqDomainVelocity_Click(object sender, EventArgs e)
        {
            LoadFrequencyDomainVibVelocity();
        }

        /// <summary>
        /// Button Event to Add Marker to Freq Domain
        /// </summary>
        private void tsbtn_AddMarker_Click(object sender, EventArgs e)
        {
            // At most two markers are allowed. When m_markerCounter has reached 2, a localized
            // message is shown and the pending-marker flag is cleared instead of opening the
            // dialog.
            if (m_markerCounter == 2)
            {
                MessageBox.Show(_ResManager.GetString("String14", BLShared.CurrentUICulture), _ResManager.GetString("String15", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_addingMarker = false;
            }
            else
            {
                // The comment dialog is modal, so the code below runs only after the user closes
                // it.
                frmMarkerComments m = new frmMarkerComments();
                m.ShowDialog();

                if (m.CommentAdded)
                {
                    // The label depends on which marker is already shown. If marker one is not
                    // shown the new one is "M1", otherwise "M2".
                    if (!m_markerOneShowed)
                    {
                        m_markerTxt = "M1";
                    }
                    else
                    {
                        m_markerTxt = "M2";
                    }

                    if (m.Comment != string.Empty)
                    {
                        // The optional comment goes on a second line. For example, the comment
                        // "bearing" on the first marker gives "M1\nbearing".
                        m_markerTxt += "\n" + m.Comment;
                    }
                    // Only arms the marker. This handler sets the flag and the label text but
                    // places nothing on the chart.
                    m_addingMarker = true;
                }
                // The dialog is disposed whether or not a comment was added.
                m.Dispose();
            }
        }

        private void tsbtn_AddDeltaCursor_Click(object sender, EventArgs e)
        {
            // Only one delta cursor is allowed. While it is shown, the button does nothing.
            if (!m_deltaCursorShowed)
            {
                m_addingDeltaCursor = true;
            }
        }

        private void tsbtn_AddPeriodicCursor_Click(object sender, EventArgs e)
        {
            // As with the delta cursor, a second periodic cursor is never armed while one is
            // shown.
            if (!m_periodicCursorShowed)
            {
                m_addingPeriodicCursor = true;
            }
        }

        /// <summary>
        /// Button Event to a comment to a specific Freq Domain Point
        /// </summary>
        private void tsbtn_AddPointComment_Click(object sender, EventArgs e)
        {
            frmMarkerComments m = new frmMarkerComments();
            m.ShowDialog();

            if (m.CommentAdded)
            {
                // Unlike a marker, the annotation text is the bare comment with no M1/M2 prefix.
                m_markerTxt = m.Comment;
                m_addingAnnotation = true;
            }
        }

        private void ultraExpandableGroupBox_highestPeaks_ExpandedStateChanged(object sender, EventArgs e)
        {
            // When expanded, the panel gets back its stored full height. When collapsed, it
            // shrinks to the group box's own height.
            if (this.ultraExpandableGroupBox_highestPeaks.Expanded)
            {
                this.panel_highestPeaks.Height = m_panelHighestPeaksHeigth;
            }
            else
            {
                this.panel_highestPeaks.Height = this.ultraExpandableGroupBox_highestPeaks.Height;
            }
        }
        #endregion

        #region KeyDownEvent

        #region Cursors and Markers
        /// <summary>
        /// Records the key for the KeyPress handler below, which cannot see key codes. The other
        /// KeyDown handlers in this region do the same for their own boxes.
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
        #endregion
        #endregion

        #region KeyPressEvent

        #region Cursors and Markers
        /// <summary>
        /// Allows digits and a single decimal separator. Control characters pass only when the last
        /// key down was Back, Enter or Escape. Setting e.Handled rejects the character.
        /// </summary>
        private void textBox_periodicCursor_deltaF_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back && m_keyPressed != Keys.Enter && m_keyPressed != Keys.Escape)
                {
                    e.Handled = true;
                }
            }
            else
            {
                // The point and the comma are treated as the same separator. For example, with
                // text "12.5", typing ',' is rejected.
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if (!char.IsDigit(e.KeyChar))
                        e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same digit and separator rules as the deltaF box, except that Backspace is the only
        /// control key let through here.
        /// </summary>
        private void textBox_periodicCursor1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                // Enter and Escape are blocked in this box, while the two deltaF boxes accept
                // them.
                if (m_keyPressed != Keys.Back)
                    e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else
                    if (!char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Same rules as the periodic cursor deltaF box: digits, one separator, and Back, Enter or
        /// Escape.
        /// </summary>
        private void textBox_deltaCursor_deltaF_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back && m_keyPressed != Keys.Enter && m_keyPressed != Keys.Escape)
                    e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else
                    if (!char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Same rules as the periodic cursor X box: digits, one separator, and only Backspace among
        /// control keys.
        /// </summary>
        private void textBox_delta1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                    e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else
                    if (!char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// The three marker X boxes share the rules of the cursor X boxes, with Backspace as the
        /// only control key let through.
        /// </summary>
        private void textBox_marker3_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                    e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else
                    if (!char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Identical to the marker 3 handler.
        /// </summary>
        private void textBox_marker2_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                    e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else
                    if (!char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Identical to the marker 2 handler.
        /// </summary>
        private void textBox_marker1_valueX_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                if (m_keyPressed != Keys.Back)
                    e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if ((sender as TextBox).Text.Contains(".") || (sender as TextBox).Text.Contains(","))
                    {
                        e.Handled = true;
                    }
                }
                else
                    if (!char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
        }
        #endregion
        #endregion

        #region "Additional Chart Functions"
        /// <summary>
        /// Places a red text annotation at a mouse position. The pixel point is converted to graph
        /// units and clamped to the chart's manual axis range, so a click outside the plot lands on
        /// its edge.
        /// </summary>
        private void DrawAnnotation(string label, int posX, int posY, int annotationIndex)
        {
            double posGraphX = 0.0;
            double posGraphY = 0.0;
            int area = 0;

            int tempX = posX;
            int tempY = posY;

            // Copies are passed by ref so the conversion cannot change the caller's posX and posY.
            pesgo1.PeFunction.ConvPixelToGraph(ref area, ref tempX, ref tempY, ref posGraphX, ref posGraphY, false, false, false);
            // Clamping X example: with ManualMinX 0 and ManualMaxX 1000, a converted 1040 becomes
            // 1000. Y is clamped the same way against ManualMinY and ManualMaxY.
            if (posGraphX <= pesgo1.PeGrid.Configure.ManualMinX)
            {
                posGraphX = pesgo1.PeGrid.Configure.ManualMinX;
            }
            else if (posGraphX >= pesgo1.PeGrid.Configure.ManualMaxX)
            {
                posGraphX = pesgo1.PeGrid.Configure.ManualMaxX;
            }

            if (posGraphY <= pesgo1.PeGrid.Configure.ManualMinY)
            {
                posGraphY = pesgo1.PeGrid.Configure.ManualMinY;
            }
            else if (posGraphY >= pesgo1.PeGrid.Configure.ManualMaxY)
            {
                posGraphY = pesgo1.PeGrid.Configure.ManualMaxY;
            }
            // Moveable is set on the annotation set as a whole, not per index. The last call among
            // the annotation helpers decides it for all annotations.
            pesgo1.PeAnnotation.Graph.Moveable = true;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Enabled;
            pesgo1.PeFont.GraphAnnotationTextSize = 115;
            // Every per-annotation property is written at annotationIndex, so reusing an index
            // replaces that annotation.
            pesgo1.PeAnnotation.Graph.X[annotationIndex] = posGraphX;
            pesgo1.PeAnnotation.Graph.Y[annotationIndex] = posGraphY;
            pesgo1.PeAnnotation.Graph.Type[annotationIndex] = 18;
            pesgo1.PeAnnotation.Graph.Color[annotationIndex] = System.Drawing.Color.Red;
            pesgo1.PeAnnotation.Graph.Text[annotationIndex] = label;
            pesgo1.PeAnnotation.Graph.Bold[annotationIndex] = false;
            pesgo1.PeAnnotation.Graph.Show = true;
            // The image is rebuilt and repainted so the new annotation shows immediately.
            pesgo1.PeFunction.ReinitializeResetImage();
            pesgo1.Refresh();
        }

        /// <summary>
        /// Takes coordinates already in graph units, with no conversion or clamping. Unlike the
        /// pixel overload, it neither reinitializes nor refreshes the chart and leaves that to the
        /// caller.
        /// </summary>
        private void DrawAnnotation(string label, double posX, double posY, int annotationIndex)
        {
            pesgo1.PeAnnotation.Graph.Moveable = true;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Enabled;
            pesgo1.PeFont.GraphAnnotationTextSize = 115;
            pesgo1.PeAnnotation.Graph.X[annotationIndex] = posX;
            pesgo1.PeAnnotation.Graph.Y[annotationIndex] = posY;
            pesgo1.PeAnnotation.Graph.Type[annotationIndex] = 18;
            pesgo1.PeAnnotation.Graph.Color[annotationIndex] = System.Drawing.Color.Red;
            pesgo1.PeAnnotation.Graph.Text[annotationIndex] = label;
            pesgo1.PeAnnotation.Graph.Bold[annotationIndex] = false;
            pesgo1.PeAnnotation.Graph.Show = true;
        }

        /// <summary>
        /// Same as the graph-unit overload, but it sets Moveable to false. Because Moveable is
        /// chart-wide, this also fixes annotations placed earlier.
        /// </summary>
        private void DrawHighPeakAnnotation(string label, double posX, double posY, int annotationIndex)
        {
            pesgo1.PeAnnotation.Graph.Moveable = false;
            pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Enabled;
            pesgo1.PeFont.GraphAnnotationTextSize = 115;
            pesgo1.PeAnnotation.Graph.X[annotationIndex] = posX;
            pesgo1.PeAnnotation.Graph.Y[annotationIndex] = posY;
            pesgo1.PeAnnotation.Graph.Type[annotationIndex] = 18;
            pesgo1.PeAnnotation.Graph.Color[annotationIndex] = System.Drawing.Color.Red;
            pesgo1.PeAnnotation.Graph.Text[annotationIndex] = label;
            pesgo1.PeAnnotation.Graph.Bold[annotationIndex] = false;
            pesgo1.PeAnnotation.Graph.Show = true;
        }

        /// <summary>
        /// Get nearest point of the clicked point
        /// </summary>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        /// <param name="pointNb">Will return the point index </param>
        /// <returns></returns>
        private PointF GetNearestPoint(int posX, int posY, ref int pointNb)
        {
            // Converts the click to graph units and clamps it the same way as DrawAnnotation. It
            // then snaps to the closer of the two plotted points around that X, and returns the
            // point index through pointNb.
            double posGraphX = 0.0;
            double posGraphY = 0.0;
            int area = 0;
            float xValue1 = 0f, xValue2 = 0f, yValue = 0f;

            int tempX = posX;
            int tempY = posY;

            pesgo1.PeFunction.ConvPixelToGraph(ref area, ref tempX, ref tempY, ref posGraphX, ref posGraphY, false, false, false);

            if (posGraphX <= pesgo1.PeGrid.Configure.ManualMinX)
            {
                posGraphX = pesgo1.PeGrid.Configure.ManualMinX;
            }
            else if (posGraphX >= pesgo1.PeGrid.Configure.ManualMaxX)
            {
                posGraphX = pesgo1.PeGrid.Configure.ManualMaxX;
            }

            if (posGraphY <= pesgo1.PeGrid.Configure.ManualMinY)
            {
                posGraphY = pesgo1.PeGrid.Configure.ManualMinY;
            }
            else if (posGraphY >= pesgo1.PeGrid.Configure.ManualMaxY)
            {
                posGraphY = pesgo1.PeGrid.Configure.ManualMaxY;
            }

            PointF f = new PointF();
            // The index is found by dividing by pointsec, which treats the points as evenly spaced
            // from zero. For example, with pointsec 0.5 and X 3.2, countLoop is 6.
            int countLoop = (int)(posGraphX / pointsec);

            // Reads the neighbouring cells countLoop and countLoop + 1 into xValue1 and xValue2,
            // for example 3.0 and 3.5.
            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, countLoop, ref xValue1);
            Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2135, countLoop + 1, ref xValue2);

            // Ties go to the right-hand point. For example, 3.2 - 3.0 = 0.2 < 3.5 - 3.2 = 0.3, so
            // index 6 is returned.
            if ((posGraphX - xValue1) < (xValue2 - posGraphX))
            {
                // Only the chosen point's Y cell is read, and pointNb is set to the same index as
                // the returned X.
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2140, countLoop, ref yValue);
                f.X = xValue1;
                f.Y = yValue;
                pointNb = countLoop;
                return f;
            }
            else
            {
                Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 2140, countLoop + 1, ref yValue);
                f.X = xValue2;
                f.Y = yValue;
                pointNb = countLoop + 1;
                return f;
            }
        }
        #endregion
    }
}
